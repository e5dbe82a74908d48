// Stand-in for the data types of Tessitura's client library, which no package registry serves:
// only the fields that this program reads or writes.
using System.Collections.Generic;

namespace Tessitura.Service.Client
{
    public class Lists : List<ListSummary>
    {
    }

    public class ListSummary
    {
        public int Id { get; set; }
        public string Description { get; set; }
    }

    // One e-mail address of a constituent in a list.
    public class ListContent
    {
        public string Address { get; set; }
    }

    public class ElectronicAddress
    {
        public int Id { get; set; }
        public int ConstituentId { get; set; }
        public string Address { get; set; }
        public int MarketIndicatorId { get; set; }
    }

    public class ConstituentAttribute
    {
        public int ConstituentId { get; set; }
        public int KeywordId { get; set; }
        public string Value { get; set; }
    }
}
