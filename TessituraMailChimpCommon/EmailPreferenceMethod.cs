namespace TessituraMailChimpCommon
{
    /// <summary>
    /// How a MailChimp unsubscribe is recorded in Tessitura.
    /// </summary>
    public enum EmailPreferenceMethod
    {
        // The address's e-market indicator is set to EmarketUnsubscribe.
        EMARKET,
        // The constituent gets the attribute KeywordUnsubscribe with KeywordUnsubscribeValue.
        KEYWORDS
    }
}
