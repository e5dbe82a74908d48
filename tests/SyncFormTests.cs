using System;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using Tessitura_MailChimp;
using Xunit;

namespace Tests
{
    // Each thing that the program offers a user, done through SyncForm as a user does it.
    public class SyncFormTests : ProgramTest
    {
        [Fact]
        public void StartLoadsTheMailChimpListsNewestFirst()
        {
            SyncForm form = StartProgram();

            Assert.Equal(new[] { "Concert announcements", "Newsletter" }, Items(Control<ComboBox>(form, "MailChimpList")));
        }

        [Fact]
        public void ChoosingAListLoadsItsStaticSegmentsAfterNone()
        {
            SyncForm form = StartProgram();
            Control<ComboBox>(form, "MailChimpList").SelectedIndex = 1;

            ComboBox segments = Control<ComboBox>(form, "MailChimpSegment");
            Assert.Equal(new[] { "", "Donors" }, Items(segments));
            // Convert.ToInt32 gives 0 both for a null SelectedValue and for an ID of 0, so this
            // passes whichever one the empty entry carries.
            Assert.Equal(0, Convert.ToInt32(segments.SelectedValue));
        }

        [Fact]
        public void NewSegmentIsCreatedAndListed()
        {
            SyncForm form = StartProgram();
            Control<ComboBox>(form, "MailChimpList").SelectedIndex = 1;
            // Must be set before the click, because the handler opens the dialog modally and only
            // the timer, running inside that modal loop, can fill it in.
            OnNewSegment = dialog =>
            {
                Control<TextBox>(dialog, "SegmentName").Text = "Gala guests";
                Click(dialog, "OK_Click");
            };

            // Nothing is pumped afterwards, so the test relies on this call returning only after
            // the dialog has closed and the segment list has been refreshed.
            Click(form, "NewSegment_Click");

            Assert.Equal(new[] { "", "Donors", "Gala guests" }, Items(Control<ComboBox>(form, "MailChimpSegment")));
            // Index 1 because the stored list already holds one segment (see the Assert.Single
            // below), and the new one is appended after it.
            Assert.Equal("Gala guests", (string)StandIn.MailChimpData["Lists"][0]["segments"][1]["name"]);
        }

        [Fact]
        public void NewSegmentRefusesNoListAndAnEmptyNameAndCancelChangesNothing()
        {
            // Not waiting leaves MailChimpList empty, so this first click meets the "choose a
            // list" check.
            SyncForm form = StartProgram(waitForLists: false);
            Click(form, "NewSegment_Click");
            Pump(() => Control<ComboBox>(form, "MailChimpList").Enabled);
            Control<ComboBox>(form, "MailChimpList").SelectedIndex = 1;
            OnNewSegment = dialog =>
            {
                // OK with the empty name must raise the second message but leave the dialog open,
                // which the next line checks before Cancel closes it.
                Click(dialog, "OK_Click");
                Assert.True(dialog.Visible);
                Control<Button>(dialog, "Cancel").PerformClick();
            };

            Click(form, "NewSegment_Click");

            Assert.Equal(new[] { "Please choose a MailChimp list first.", "Please enter a name for the new segment." }, Messages);
            // Still one stored segment: neither the refused OK nor Cancel created one.
            Assert.Single(StandIn.MailChimpData["Lists"][0]["segments"]);
        }

        [Fact]
        public void LoginLoadsTheTessituraListsAndRefusesAWrongPassword()
        {
            SyncForm form = StartProgram();
            ComboBox lists = Control<ComboBox>(form, "TessituraList");
            Control<TextBox>(form, "TessituraPassword").Text = "wrong";
            Click(form, "TessituraLogin_Click");

            Assert.Equal(new[] { "Invalid Tessitura user name or password." }, Messages);
            // A refused login leaves the Tessitura list box disabled.
            Assert.False(lists.Enabled);

            Control<TextBox>(form, "TessituraPassword").Text = ConfigurationManager.AppSettings["TessituraPassword"];
            Click(form, "TessituraLogin_Click");

            Assert.True(lists.Enabled);
            Assert.Equal(new[] { "Season subscribers 2026", "Donors", "Board members" }, Items(lists));
        }

        [Fact]
        public void SyncRecordsUnsubscribesAndSubscribesTheTessituraList()
        {
            SyncForm form = StartProgram();
            Control<ComboBox>(form, "MailChimpList").SelectedIndex = 1;
            // Index 1 is "Donors", after the empty "none" entry.
            Control<ComboBox>(form, "MailChimpSegment").SelectedIndex = 1;
            Click(form, "TessituraLogin_Click");
            // Midnight in New York, the configured time zone, is 04:00 GMT.
            Control<MonthCalendar>(form, "LastSyncDate").SetDate(new DateTime(2026, 10, 15));

            Click(form, "SyncEmails_Click");
            // The sync finishes after the handler returns, so the test pumps until the final
            // message box has been seen.
            Pump(() => Messages.Count > 0);

            Assert.Equal(new[] { "Sync complete!" }, Messages);
            // eve unsubscribed at 04:30 GMT and gets the configured e-market indicator; fay, at 03:30, does not.
            var indicators = StandIn.TessituraData["ElectronicAddresses"].ToDictionary(a => (string)a["Address"], a => (int)a["MarketIndicatorId"]);
            Assert.Equal(4, indicators["eve@example.org"]);
            Assert.Equal(1, indicators["fay@example.org"]);
            // eve stays unsubscribed; cat is new; all three subscribed addresses are in the segment.
            var newsletter = StandIn.MailChimpData["Lists"][0];
            var statuses = newsletter["members"].ToDictionary(m => (string)m["email"], m => (string)m["status"]);
            Assert.Equal("unsubscribed", statuses["eve@example.org"]);
            Assert.Equal("subscribed", statuses["cat@example.org"]);
            // Order matters here: bob is first and cat, new in this sync, is last.
            Assert.Equal(new[] { "bob@example.org", "ann@example.org", "cat@example.org" }, newsletter["segments"][0]["members"].Values<string>());
            string progress = Control<TextBox>(form, "ProgressReport").Text;
            Assert.Contains("1 added, 2 updated, 1 not subscribed", progress);
            Assert.Contains("3 added, 1 not added", progress);

            // The sync saves its start time to the exe's configuration, and the test allows it a
            // minute before now.
            var saved = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["LastSyncDate"].Value;
            Assert.InRange(DateTime.Now - Convert.ToDateTime(saved), TimeSpan.Zero, TimeSpan.FromMinutes(1));
            // A successful sync moves the calendar to today; compare the failed sync below, which
            // leaves it alone.
            Assert.Equal(DateTime.Today, Control<MonthCalendar>(form, "LastSyncDate").SelectionStart.Date);
        }

        [Fact]
        public void SyncRefusesMissingInputAndAWrongPasswordAndReportsAFailedSync()
        {
            // Before the MailChimp lists have loaded, no list is chosen.
            SyncForm form = StartProgram(waitForLists: false);
            // Nothing is chosen yet, which gives the first message.
            Click(form, "SyncEmails_Click");
            Pump(() => Control<ComboBox>(form, "MailChimpList").Enabled);
            Click(form, "TessituraLogin_Click");
            Control<TextBox>(form, "TessituraPassword").Text = "wrong";
            Click(form, "SyncEmails_Click");
            // A refused password keeps the progress box hidden.
            Assert.False(Control<TextBox>(form, "ProgressReport").Visible);

            // The chosen list is deleted in MailChimp before the sync asks for its members.
            Control<TextBox>(form, "TessituraPassword").Text = ConfigurationManager.AppSettings["TessituraPassword"];
            Control<MonthCalendar>(form, "LastSyncDate").SetDate(new DateTime(2026, 10, 15));
            // Lists[1] is "Concert announcements", the first list shown and so the one chosen once
            // the lists load.
            StandIn.MailChimpData["Lists"][1].Remove();
            Click(form, "SyncEmails_Click");
            Pump(() => Messages.Count == 3);

            Assert.Equal(new[]
            {
                "Please make sure you've supplied all information before syncing e-mail addresses.",
                "Invalid Tessitura username or password.",
                "Sync failed: Invalid MailChimp List ID: f6g7h8i9j0"
            }, Messages);
            // The failed sync leaves the calendar on the date that was set, unlike the successful
            // one.
            Assert.Equal(new DateTime(2026, 10, 15), Control<MonthCalendar>(form, "LastSyncDate").SelectionStart.Date);
        }

        [Fact]
        public void DoubleClickHidesAndClearsTheProgressBox()
        {
            SyncForm form = StartProgram();
            TextBox progress = Control<TextBox>(form, "ProgressReport");
            progress.Visible = true;
            progress.Text = "Sync complete";

            Click(form, "ProgressReport_DoubleClick");

            Assert.False(progress.Visible);
            Assert.Equal("", progress.Text);
        }
    }
}
