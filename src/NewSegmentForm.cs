/*
 * Dialog that creates a static segment with the entered name on the MailChimp list whose key and
 * id it was given. A blank or whitespace-only name shows an error and leaves the dialog open;
 * otherwise the segment is added and setting DialogResult closes it.
 */
using System;
using System.Windows.Forms;
using MailChimp;

namespace Tessitura_MailChimp
{
    public partial class NewSegmentForm : Form
    {
        private readonly string MailChimpAPIKey;
        private readonly string MailChimpListID;

        public NewSegmentForm(string mailChimpAPIKey, string mailChimpListID)
        {
            InitializeComponent();
            MailChimpAPIKey = mailChimpAPIKey;
            MailChimpListID = mailChimpListID;
        }

        private void OK_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(SegmentName.Text))
            {
                MessageBox.Show("Please enter a name for the new segment.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The name is sent as typed, with any surrounding spaces.
            new MailChimpManager(MailChimpAPIKey).AddStaticSegment(MailChimpListID, SegmentName.Text);

            // Closes the dialog, and SyncForm reloads its segments.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
