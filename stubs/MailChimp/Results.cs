// Stand-in for the result types of the MailChimp.NET package: only the fields that this program reads.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MailChimp.Lists
{
    public class ListResult
    {
        public List<ListInfo> Data { get; set; }
    }

    public class ListInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public class SegmentResult
    {
        [JsonProperty("static")]
        public List<StaticSegmentResult> StaticResult { get; set; }
    }

    public class StaticSegmentResult
    {
        [JsonProperty("id")]
        public int StaticSegmentId { get; set; }

        [JsonProperty("name")]
        public string SegmentName { get; set; }
    }

    public class BatchSubscribeResult
    {
        public int AddCount { get; set; }
        public int UpdateCount { get; set; }
        public int ErrorCount { get; set; }
        public List<BatchError> Errors { get; set; }
    }

    public class BatchError
    {
        public string Email { get; set; }
        public string Error { get; set; }
    }

    public class StaticSegmentMembersAddResult
    {
        public int SuccessCount { get; set; }
        public int ErrorCount { get; set; }
    }

    public class MembersResult
    {
        public int Total { get; set; }
        public List<MemberInfo> Data { get; set; }
    }

    public class MemberInfo
    {
        public string Email { get; set; }

        // GMT time of the member's last change of status.
        public DateTime Timestamp { get; set; }
    }
}
