/*
 * Reads connection settings from the application's config file on load, fills the MailChimp list
 * dropdown on a background worker, and fills the Tessitura list dropdown after a login. Picking a
 * MailChimp list reloads its static segments, and the New button can add one before reloading. The
 * Sync button packs form fields and config values into a MailChimpTessituraConfiguration, checks
 * it and the credentials, then runs MailChimpTessituraIntegration.Sync on SyncWorker, whose status
 * messages are appended to a text box that covers the form. Only a sync that finishes without
 * error writes the current time back to the config file as the new last sync date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tessitura.Services.Common.Client.Utils;
using MailChimp;
using Tessitura.Service.Client.Security;
using Tessitura.Service.Client;
using System.Configuration;
using TessituraMailChimpCommon;
using MailChimp.Lists;

namespace Tessitura_MailChimp
{
    public partial class SyncForm : Form
    {
        /// <summary>
        /// Set in SyncForm_Load from appSettings; a missing key leaves null or zero.
        /// </summary>
        private string MailChimpAPIKey;
        private string TessituraBaseURI;
        private string TessituraMachine;
        /// <summary>
        /// Set only when the "Keywords" key exists; otherwise it keeps the enum's default value.
        /// </summary>
        private EmailPreferenceMethod ConfiguredEmailPreference;
        private int UnsubscribeKeyword;
        private string UnsubscribeKeywordValue;
        private int EmarketUnsubscribe;
        private string TimeZoneId;

        public SyncForm()
        {
            InitializeComponent();
        }

        private UserCredentials GetUserCredentials()
        {
            // Reads the boxes at call time, so edits made after loading the config are used; the
            // machine name comes only from config.
            return new UserCredentials(TessituraUserName.Text, TessituraUserGroup.Text, TessituraMachine, TessituraPassword.Text);
        }

        private void TessituraLogin_Click(object sender, EventArgs e)
        {
            UserCredentials credentials = GetUserCredentials();
            RestResponse<AuthenticationResponse> authentication = RestClient.At(TessituraBaseURI + "Security/Authenticate/")
                .For(credentials)
                .Post<AuthenticationRequest, AuthenticationResponse>(new AuthenticationRequest()
                {
                    UserName = TessituraUserName.Text,
                    UserGroup = TessituraUserGroup.Text,
                    Password = TessituraPassword.Text
                });

            // Any error message from the authenticate call counts as a failed login and leaves the
            // Tessitura list disabled.
            if (authentication.ErrorMessages != null && authentication.ErrorMessages.Count > 0)
            {
                MessageBox.Show("Invalid Tessitura user name or password.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            RestResponse<Lists> tessituraLists = RestClient.At(TessituraBaseURI + "Finance/Lists/")
                .For(credentials)
                .Get<Lists>();

            // Binding Id as ValueMember makes SelectedValue the list Id that SyncEmails_Click
            // converts to an int.
            TessituraList.DataSource = tessituraLists.ResponseObject;
            TessituraList.DisplayMember = "Description";
            TessituraList.ValueMember = "Id";

            TessituraList.Enabled = true;

        }

        private void SyncEmails_Click(object sender, EventArgs e)
        {

            // Convert.ToInt32 turns a null SelectedValue into 0 and Convert.ToString turns it into
            // an empty string, so unselected dropdowns reach Verify instead of throwing.
            // SelectionStart is the single chosen calendar date.
            MailChimpTessituraConfiguration tessituraMailChimpSyncVariables = new MailChimpTessituraConfiguration()
            {
                TessituraBaseURI = this.TessituraBaseURI,
                TessituraListID = Convert.ToInt32(TessituraList.SelectedValue),
                TessituraUserName = TessituraUserName.Text,
                TessituraMachine = this.TessituraMachine,
                TessituraPassword = TessituraPassword.Text,
                TessituraUserGroup = TessituraUserGroup.Text,
                MailChimpAPIKey = this.MailChimpAPIKey,
                MailChimpListID = Convert.ToString(MailChimpList.SelectedValue),
                MailChimpSegmentID = Convert.ToInt32(MailChimpSegment.SelectedValue),
                EmailPreference = this.ConfiguredEmailPreference,
                KeywordUnsubscribe = this.UnsubscribeKeyword,
                KeywordUnsubscribeValue = this.UnsubscribeKeywordValue,
                EmarketUnsubscribe = this.EmarketUnsubscribe,
                LastSyncDate = LastSyncDate.SelectionStart,
                TimeZoneId = this.TimeZoneId
            };

            if (!tessituraMailChimpSyncVariables.Verify())
            {
                MessageBox.Show("Please make sure you've supplied all information before syncing e-mail addresses.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Credentials are checked again here because the boxes may have changed since the
            // login button was used.
            MailChimpTessituraIntegration mcti = new MailChimpTessituraIntegration(tessituraMailChimpSyncVariables);

            if (!mcti.VerifyUsernamePassword())
            {
                MessageBox.Show("Invalid Tessitura username or password.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The log box is stretched over the whole form from its top-left corner, hiding the
            // other controls while the sync runs.
            ProgressReport.Visible = true;
            ProgressReport.Top = 0;
            ProgressReport.Left = 0;
            ProgressReport.Width = this.Width;
            ProgressReport.Height = this.Height;
            
            // Reset to the default cursor in SyncWorker_RunWorkerCompleted.
            Cursor.Current = Cursors.WaitCursor;

            // The integration object travels as the worker argument and is read back in
            // SyncWorker_DoWork.
            SyncWorker.RunWorkerAsync(mcti);

        }

        /// <summary>
        /// Runs on the UI thread and blocks it during the MailChimp call; asks only for "static"
        /// segments.
        /// </summary>
        private void LoadSegments()
        {
            MailChimpManager mailChimpManager = new MailChimpManager(MailChimpAPIKey);
            // The cast requires the items bound by ListLoader_DoWork to be ListInfo objects.
            var segments = mailChimpManager.GetSegmentsForList(((ListInfo)MailChimpList.SelectedItem).Id, "static");
            var segmentList = new List<NoneableListItem>();
            // An item from the parameterless constructor heads the list, ahead of every static
            // segment.
            segmentList.Add(new NoneableListItem());
            segmentList.AddRange(segments.StaticResult.Select(x => new NoneableListItem(x.StaticSegmentId, x.SegmentName)));
            MailChimpSegment.DataSource = segmentList;
            MailChimpSegment.DisplayMember = "Name";
            MailChimpSegment.ValueMember = "ID";
            MailChimpSegment.Enabled = true;
        }

        /// <summary>
        /// Can also fire when ListLoader binds the data source, loading segments for the first list
        /// shown.
        /// </summary>
        private void MailChimpList_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadSegments();
        }

        private void SyncForm_Load(object sender, EventArgs e)
        {

            // Opens the config file beside the executable; the same file is rewritten after a
            // successful sync.
            System.Configuration.Configuration configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            AppSettingsSection settings = configFile.AppSettings;

            //Only load configuration variables if a config file is found
            if (settings.Settings["LastSyncDate"] != null)
            {
                LastSyncDate.SetDate(Convert.ToDateTime(settings.Settings["LastSyncDate"].Value));
            }

            // The API key is the marker for a usable config: without it the app exits and none of
            // the remaining settings are read.
            if (settings.Settings["MailChimpAPIKey"] != null)
            {
                MailChimpAPIKey = settings.Settings["MailChimpAPIKey"].Value;
            }
            else
            {
                MessageBox.Show("No configuration file found.  Please ask your Tessitura administrator for a configuration file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }

            if (settings.Settings["TessituraBaseURI"] != null)
            {
                TessituraBaseURI = settings.Settings["TessituraBaseURI"].Value;
            }

            if (settings.Settings["TessituraUsername"] != null)
            {
                TessituraUserName.Text = settings.Settings["TessituraUsername"].Value;
            }

            if (settings.Settings["TessituraPassword"] != null)
            {
                TessituraPassword.Text = settings.Settings["TessituraPassword"].Value;
            }

            if (settings.Settings["TessituraUserGroup"] != null)
            {
                TessituraUserGroup.Text = settings.Settings["TessituraUserGroup"].Value;
            }

            if (settings.Settings["TessituraMachine"] != null)
            {
                TessituraMachine = settings.Settings["TessituraMachine"].Value;
            }

            if (settings.Settings["Keywords"] != null)
            {
                // Only the value "1" selects keyword mode; any other value selects e-market mode.
                // Each mode needs its own unsubscribe keys present once "Keywords" exists.
                if (settings.Settings["Keywords"].Value == "1")
                {
                    ConfiguredEmailPreference = EmailPreferenceMethod.KEYWORDS;
                    UnsubscribeKeyword = Convert.ToInt32(settings.Settings["UnsubscribeKeyword"].Value);
                    UnsubscribeKeywordValue = settings.Settings["UnsubscribeKeywordValue"].Value;
                }
                else
                {
                    ConfiguredEmailPreference = EmailPreferenceMethod.EMARKET;
                    EmarketUnsubscribe = Convert.ToInt32(settings.Settings["EmarketUnsubscribe"].Value);
                }
            }

            if (settings.Settings["TimeZoneId"] != null)
            {
                TimeZoneId = settings.Settings["TimeZoneId"].Value;
            }

            // Started last so the worker sees MailChimpAPIKey already set.
            ListLoader.RunWorkerAsync();

        }

        private void NewSegment_Click(object sender, EventArgs e)
        {
            // No list is chosen before the lists have loaded.
            if (MailChimpList.SelectedValue == null)
            {
                MessageBox.Show("Please choose a MailChimp list first.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The dialog gets the API key and the chosen list Id so it can create the segment in
            // that list.
            NewSegmentForm newSegmentForm = new NewSegmentForm(MailChimpAPIKey, MailChimpList.SelectedValue.ToString());
            DialogResult resultOfThisForm = newSegmentForm.ShowDialog();

            // If the dialog result was okay then updated the segment list
            if ( resultOfThisForm == System.Windows.Forms.DialogResult.OK )
            {
                LoadSegments();
            }
        }

        /// <summary>
        /// Runs on a worker thread; a new integration object is built per sync, so the handler is
        /// attached once per run.
        /// </summary>
        private void SyncWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
                var mcti = e.Argument as MailChimpTessituraIntegration;
                mcti.StatusUpdate += mcti_StatusUpdate;
                mcti.Sync();
        }

        void mcti_StatusUpdate(object sender, string e)
        {
            // ReportProgress carries the message as UserState to the UI thread; the percentage is
            // always 0.
            SyncWorker.ReportProgress(0, e);
        }

        private void SyncWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // A failed sync keeps the last sync date, so the next sync covers the same period again.
            if (e.Error != null)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Sync failed: " + e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //Update config file tracking last sync date
            System.Configuration.Configuration configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            AppSettingsSection settings = configFile.AppSettings;
            // Remove comes before Add because Add on an existing key would not replace its value.
            // The stored format is read back by Convert.ToDateTime in SyncForm_Load.
            settings.Settings.Remove("LastSyncDate");
            settings.Settings.Add("LastSyncDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // Modified mode writes back only the settings that changed.
            configFile.Save(ConfigurationSaveMode.Modified);

            // The calendar shows today so a following sync in the same session starts from now.
            LastSyncDate.SetDate(DateTime.Now);
                
            MessageBox.Show("Sync complete!", "Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);

            Cursor.Current = Cursors.Default;
        }

        private void SyncWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Runs on the UI thread, so appending to the text box needs no Invoke.
            ProgressReport.AppendText(e.UserState.ToString() + "\r\n");
        }

        /// <summary>
        /// ListLoader has no completion handler, so the dropdown is bound here through Invoke,
        /// which runs the delegate on the UI thread that owns the controls.
        /// </summary>
        private void ListLoader_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            MailChimpManager mm = new MailChimpManager(MailChimpAPIKey);
            var MCLists = mm.GetLists(null, 0, 25, "created", "DESC");

            this.Invoke((MethodInvoker)delegate {
                MailChimpList.DataSource = MCLists.Data;
                MailChimpList.DisplayMember = "Name";
                MailChimpList.ValueMember = "ID";
                MailChimpList.Enabled = true;
            });
            
        }

        private void ProgressReport_DoubleClick(object sender, EventArgs e)
        {
            // Clearing the text means the next sync's log starts empty.
            ProgressReport.Visible = false;
            ProgressReport.Text = "";
        }

    }
}
