/*
 * Holds the settings for one sync between a Tessitura list and a MailChimp list: the Tessitura
 * connection, the MailChimp key, list and optional segment, how unsubscribes are written back, and
 * the time of the last sync with its zone. Verify checks that the values needed by both services
 * and by the chosen unsubscribe method are present.
 */
using System;

namespace TessituraMailChimpCommon
{
    public class MailChimpTessituraConfiguration
    {
        public string TessituraBaseURI { get; set; }
        public int TessituraListID { get; set; }
        public string TessituraUserName { get; set; }
        public string TessituraMachine { get; set; }
        public string TessituraPassword { get; set; }
        public string TessituraUserGroup { get; set; }
        public string MailChimpAPIKey { get; set; }
        public string MailChimpListID { get; set; }
        // 0 is no segment.
        public int MailChimpSegmentID { get; set; }
        public EmailPreferenceMethod EmailPreference { get; set; }
        /// <summary>
        /// Keyword id of the attribute posted for each matched constituent under KEYWORDS.
        /// </summary>
        public int KeywordUnsubscribe { get; set; }
        public string KeywordUnsubscribeValue { get; set; }
        /// <summary>
        /// E-market indicator id written onto each matched address under EMARKET.
        /// </summary>
        public int EmarketUnsubscribe { get; set; }
        // A time in TimeZoneId, or local time where TimeZoneId is empty.
        public DateTime LastSyncDate { get; set; }
        public string TimeZoneId { get; set; }

        /// <summary>
        /// True when every value that the sync needs is there, the segment being optional.
        /// </summary>
        public bool Verify()
        {
            // Under KEYWORDS, both a keyword id above 0 and a non-empty value are needed. Any
            // other method needs only an indicator id above 0, so the keyword fields are then not
            // checked.
            bool unsubscribeSet = EmailPreference == EmailPreferenceMethod.KEYWORDS
                ? KeywordUnsubscribe > 0 && !String.IsNullOrEmpty(KeywordUnsubscribeValue)
                : EmarketUnsubscribe > 0;

            // MailChimpSegmentID, TimeZoneId and LastSyncDate are not checked, so their defaults
            // pass.
            return unsubscribeSet
                && TessituraListID > 0
                && !String.IsNullOrEmpty(TessituraBaseURI)
                && !String.IsNullOrEmpty(TessituraUserName)
                && !String.IsNullOrEmpty(TessituraUserGroup)
                && !String.IsNullOrEmpty(TessituraMachine)
                && !String.IsNullOrEmpty(TessituraPassword)
                && !String.IsNullOrEmpty(MailChimpAPIKey)
                && !String.IsNullOrEmpty(MailChimpListID);
        }
    }
}
