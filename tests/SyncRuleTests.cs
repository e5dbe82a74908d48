using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using MailChimp;
using TessituraMailChimpCommon;
using Xunit;

namespace Tests
{
    // The rules that the sync rests on, through TessituraMailChimpCommon and the clients.
    public class SyncRuleTests : ProgramTest
    {
        /// <summary>
        /// Only the chosen method receives unsubscribe values; the other one keeps 0 or null, so
        /// Verify can be tested on each method alone.
        /// </summary>
        private static MailChimpTessituraConfiguration Configuration(EmailPreferenceMethod method)
        {
            var settings = ConfigurationManager.AppSettings;
            return new MailChimpTessituraConfiguration()
            {
                TessituraBaseURI = settings["TessituraBaseURI"],
                TessituraListID = 12,
                TessituraUserName = settings["TessituraUsername"],
                TessituraMachine = settings["TessituraMachine"],
                TessituraPassword = settings["TessituraPassword"],
                TessituraUserGroup = settings["TessituraUserGroup"],
                MailChimpAPIKey = settings["MailChimpAPIKey"],
                MailChimpListID = "a1b2c3d4e5",
                EmailPreference = method,
                KeywordUnsubscribe = method == EmailPreferenceMethod.KEYWORDS ? 7 : 0,
                KeywordUnsubscribeValue = method == EmailPreferenceMethod.KEYWORDS ? "MailChimp" : null,
                EmarketUnsubscribe = method == EmailPreferenceMethod.EMARKET ? 4 : 0
            };
        }

        [Fact]
        public void VerifyWantsTheUnsubscribeValuesOfTheChosenMethod()
        {
            Assert.True(Configuration(EmailPreferenceMethod.EMARKET).Verify());
            Assert.True(Configuration(EmailPreferenceMethod.KEYWORDS).Verify());

            var emarket = Configuration(EmailPreferenceMethod.EMARKET);
            // An indicator of 0 counts as missing for EMARKET.
            emarket.EmarketUnsubscribe = 0;
            Assert.False(emarket.Verify());

            var keywords = Configuration(EmailPreferenceMethod.KEYWORDS);
            // An empty string counts as a missing value for KEYWORDS, as null would for this
            // check.
            keywords.KeywordUnsubscribeValue = "";
            Assert.False(keywords.Verify());
        }

        [Fact]
        public void KeywordsAddTheAttributeInLocalTimeAndSegmentZeroAddsToNoSegment()
        {
            var configuration = Configuration(EmailPreferenceMethod.KEYWORDS);
            // Without a time zone the date is local: this one is 04:00 GMT, between fay's and eve's unsubscribes.
            configuration.LastSyncDate = new DateTime(2026, 10, 15, 4, 0, 0, DateTimeKind.Utc).ToLocalTime();
            var integration = new MailChimpTessituraIntegration(configuration);
            var status = new List<string>();
            integration.StatusUpdate += (sender, line) => status.Add(line);

            integration.Sync();

            // Exactly one attribute is written: only eve's unsubscribe falls after 04:00 GMT.
            var attribute = Assert.Single(StandIn.TessituraData["Attributes"]);
            Assert.Equal(new object[] { 105, 7, "MailChimp" }, new object[] { (int)attribute["ConstituentId"], (int)attribute["KeywordId"], (string)attribute["Value"] });
            // With KEYWORDS the e-market indicators stay at 1 for every address.
            Assert.All(StandIn.TessituraData["ElectronicAddresses"], a => Assert.Equal(1, (int)a["MarketIndicatorId"]));
            // No segment ID is set, so it stays 0; the segment keeps only bob, who was already in
            // it, and gains no one.
            Assert.Equal(new[] { "bob@example.org" }, StandIn.MailChimpData["Lists"][0]["segments"][0]["members"].Values<string>());
            Assert.Contains("MailChimp list: 2 added, 0 updated, 0 not subscribed.", status);
            // With no segment chosen, no status line mentions a segment.
            Assert.DoesNotContain(status, line => line.Contains("segment"));
        }

        [Fact]
        public void AnUnknownApiKeyIsThrownWithTheServiceMessage()
        {
            // The last three arguments ask for 25 lists sorted by creation date, newest first.
            var error = Assert.Throws<MailChimpAPIException>(() => new MailChimpManager("wrong-us1").GetLists(null, 0, 25, "created", "DESC"));
            Assert.Contains("Invalid MailChimp API key", error.Message);
        }
    }
}
