/*
 * Runs a sync between Tessitura and MailChimp in two steps that Sync puts in order. First, the
 * addresses that MailChimp lists as unsubscribed since LastSyncDate are looked up in Tessitura and
 * marked, either by an attribute or by an e-market indicator. Then the addresses in the Tessitura
 * list are batch-subscribed to the MailChimp list and, when a segment is set, added to it. Every
 * Tessitura request goes through Tessitura(), which joins the base URI to a path and attaches the
 * credentials built in the constructor. Progress lines are raised through StatusUpdate by Report,
 * and nothing here writes LastSyncDate back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MailChimp;
using MailChimp.Lists;
using Tessitura.Service.Client;
using Tessitura.Service.Client.Security;
using Tessitura.Services.Common.Client.Utils;

namespace TessituraMailChimpCommon
{
    public class MailChimpTessituraIntegration
    {
        /// <summary>
        /// Size of each page of unsubscribed members that is read; a page shorter than this ends
        /// the paging loop.
        /// </summary>
        private const int MemberPageSize = 100;

        private readonly MailChimpTessituraConfiguration configuration;
        /// <summary>
        /// Built once from the configuration, so later changes to its user fields are not picked
        /// up, while the other settings are read from the configuration at each call.
        /// </summary>
        private readonly UserCredentials credentials;

        /// <summary>
        /// Raised with a line that tells what a step of the sync did.
        /// </summary>
        public event EventHandler<string> StatusUpdate;

        public MailChimpTessituraIntegration(MailChimpTessituraConfiguration configuration)
        {
            this.configuration = configuration;
            credentials = new UserCredentials(configuration.TessituraUserName, configuration.TessituraUserGroup, configuration.TessituraMachine, configuration.TessituraPassword);
        }

        public bool VerifyUsernamePassword()
        {
            RestResponse<AuthenticationResponse> authentication = Tessitura("Security/Authenticate/")
                .Post<AuthenticationRequest, AuthenticationResponse>(new AuthenticationRequest()
                {
                    UserName = configuration.TessituraUserName,
                    UserGroup = configuration.TessituraUserGroup,
                    Password = configuration.TessituraPassword
                });
            // Success is judged only by an empty ErrorMessages list; the response object itself is
            // not read.
            return authentication.ErrorMessages.Count == 0;
        }

        /// <summary>
        /// Records in Tessitura who unsubscribed in MailChimp since the last sync, then subscribes the
        /// Tessitura list's addresses to the MailChimp list and, where one is chosen, its segment.
        /// </summary>
        public void Sync()
        {
            // One manager, and so one key, is shared by both steps.
            var mailChimp = new MailChimpManager(configuration.MailChimpAPIKey);
            RecordUnsubscribes(mailChimp);
            Subscribe(mailChimp);
        }

        private void RecordUnsubscribes(MailChimpManager mailChimp)
        {
            // The cut-off in UTC, which is compared below with MailChimp's GMT timestamps.
            DateTime since = UnsubscribedSince();
            var unsubscribed = new List<MemberInfo>();
            MembersResult page;
            do
            {
                // The page number is the count read so far divided by the page size. The loop goes
                // on only after a full page, so the count is always a multiple of 100 here: after
                // two full pages, 200 / 100 asks for page 2. With a Total of 250, pages 0 and 1
                // are full and page 2 brings 50, which ends the loop; with a Total of 200, the
                // loop stops after page 1 without asking for an empty page.
                page = mailChimp.GetAllMembersForList(configuration.MailChimpListID, "unsubscribed", unsubscribed.Count / MemberPageSize, MemberPageSize);
                unsubscribed.AddRange(page.Data);
            }
            while (page.Data.Count == MemberPageSize && unsubscribed.Count < page.Total);

            // Every unsubscribed member is fetched and then filtered here. DateTime comparison
            // ignores Kind, so this relies on Timestamp holding GMT just as since does.
            List<string> recent = unsubscribed.Where(m => m.Timestamp >= since).Select(m => m.Email).ToList();
            Report("{0} MailChimp members unsubscribed since {1:yyyy-MM-dd HH:mm} GMT.", recent.Count, since);

            int marked = 0, unknown = 0;
            foreach (string email in recent)
            {
                // One lookup per e-mail; escaping keeps characters such as '+' or '&' in an
                // address from breaking the query string.
                List<ElectronicAddress> addresses = Tessitura("CRM/ElectronicAddresses/?address=" + Uri.EscapeDataString(email)).Get<List<ElectronicAddress>>().ResponseObject;
                if (addresses.Count == 0)
                {
                    unknown++;
                }
                // Every Tessitura address that matches is marked, so one e-mail on several
                // constituents raises marked by more than one, while unknown counts e-mails with
                // no match.
                foreach (ElectronicAddress address in addresses)
                {
                    if (configuration.EmailPreference == EmailPreferenceMethod.KEYWORDS)
                    {
                        // A new attribute is posted for each matched address, so a constituent
                        // holding two matching addresses gets two posts; the response is not
                        // checked.
                        Tessitura("CRM/Attributes/").Post<ConstituentAttribute, ConstituentAttribute>(new ConstituentAttribute()
                        {
                            ConstituentId = address.ConstituentId,
                            KeywordId = configuration.KeywordUnsubscribe,
                            Value = configuration.KeywordUnsubscribeValue
                        });
                    }
                    else
                    {
                        // The address read above is changed in place and sent back whole, so its
                        // other fields are written back as they were read.
                        address.MarketIndicatorId = configuration.EmarketUnsubscribe;
                        Tessitura("CRM/ElectronicAddresses/" + address.Id).Put<ElectronicAddress, ElectronicAddress>(address);
                    }
                    marked++;
                }
            }
            Report("Unsubscribes recorded in Tessitura ({0}): {1}; addresses not found in Tessitura: {2}.", configuration.EmailPreference, marked, unknown);
        }

        private void Subscribe(MailChimpManager mailChimp)
        {
            List<string> emails = Tessitura("Finance/Lists/" + configuration.TessituraListID + "/Contents/").Get<List<ListContent>>().ResponseObject
                .Select(c => c.Address).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            Report("{0} e-mail addresses in Tessitura list {1}.", emails.Count, configuration.TessituraListID);

            // Double opt-in is off and update_existing is on, so addresses already on the list are
            // sent as updates.
            BatchSubscribeResult subscribed = mailChimp.BatchSubscribe(configuration.MailChimpListID, emails, false, true);
            Report("MailChimp list: {0} added, {1} updated, {2} not subscribed.", subscribed.AddCount, subscribed.UpdateCount, subscribed.ErrorCount);
            foreach (BatchError error in subscribed.Errors)
            {
                Report("  {0}: {1}", error.Email, error.Error);
            }

            // A segment id of 0 skips this step.
            if (configuration.MailChimpSegmentID != 0)
            {
                // The full list of addresses is sent, including any that the batch subscribe
                // rejected.
                StaticSegmentMembersAddResult segment = mailChimp.AddStaticSegmentMembers(configuration.MailChimpListID, configuration.MailChimpSegmentID, emails);
                Report("MailChimp segment: {0} added, {1} not added.", segment.SuccessCount, segment.ErrorCount);
            }
        }

        // LastSyncDate in GMT, as MailChimp gives the times of status changes.
        private DateTime UnsubscribedSince()
        {
            // Forcing Unspecified makes the stored value read as wall-clock time. ConvertTimeToUtc
            // throws ArgumentException for a Utc or Local Kind when the zone differs, and
            // ToUniversalTime would leave a Utc value unchanged.
            DateTime lastSync = DateTime.SpecifyKind(configuration.LastSyncDate, DateTimeKind.Unspecified);
            // With no zone, ToUniversalTime treats the Unspecified value as machine-local time.
            // With a zone, an id that is not known makes FindSystemTimeZoneById throw
            // TimeZoneNotFoundException, which ends the sync.
            return String.IsNullOrEmpty(configuration.TimeZoneId)
                ? lastSync.ToUniversalTime()
                : TimeZoneInfo.ConvertTimeToUtc(lastSync, TimeZoneInfo.FindSystemTimeZoneById(configuration.TimeZoneId));
        }

        private RestClient Tessitura(string path)
        {
            // Paths are appended as they are, with no leading slash, so TessituraBaseURI must end
            // with '/'.
            return RestClient.At(configuration.TessituraBaseURI + path).For(credentials);
        }

        private void Report(string format, params object[] values)
        {
            // When no handler is attached, the null-conditional call skips String.Format entirely,
            // because its arguments are not evaluated.
            StatusUpdate?.Invoke(this, String.Format(format, values));
        }
    }
}
