// Stand-in for the MailChimp.NET package, which the NuGet registry here does not serve.
// Only the calls that this program makes are here; each is a real MailChimp API 2.0 request:
// a POST of {method}.json with a JSON body that holds the API key.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using MailChimp.Lists;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace MailChimp
{
    public class MailChimpAPIException : Exception
    {
        public MailChimpAPIException(string message) : base(message)
        {
        }
    }

    public class MailChimpManager
    {
        private static readonly JsonSerializer Serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver { NamingStrategy = new SnakeCaseNamingStrategy() }
        });

        private readonly string apiKey;
        private readonly string baseUri;

        /// <summary>
        /// The MailChimpBaseURI app setting is read only by this stub. MailChimp.NET builds the
        /// address from the key alone.
        /// </summary>
        public MailChimpManager(string apiKey)
        {
            this.apiKey = apiKey;
            // Without a configured base URI, the data centre named after the key's dash is used.
            baseUri = ConfigurationManager.AppSettings["MailChimpBaseURI"]
                ?? "https://" + apiKey.Substring(apiKey.LastIndexOf('-') + 1) + ".api.mailchimp.com/2.0/";
        }

        public ListResult GetLists(object filters, int start, int limit, string sortField, string sortDir)
        {
            return Call<ListResult>("lists/list", new { filters, start, limit, sort_field = sortField, sort_dir = sortDir });
        }

        public SegmentResult GetSegmentsForList(string listId, string segmentType)
        {
            return Call<SegmentResult>("lists/segments", new { id = listId, type = segmentType });
        }

        public void AddStaticSegment(string listId, string segmentName)
        {
            Call<JObject>("lists/static-segment-add", new { id = listId, name = segmentName });
        }

        public BatchSubscribeResult BatchSubscribe(string listId, IEnumerable<string> emails, bool doubleOptIn, bool updateExisting)
        {
            var batch = emails.Select(address => new { email = new { email = address } });
            return Call<BatchSubscribeResult>("lists/batch-subscribe", new { id = listId, batch, double_optin = doubleOptIn, update_existing = updateExisting });
        }

        public StaticSegmentMembersAddResult AddStaticSegmentMembers(string listId, int segmentId, IEnumerable<string> emails)
        {
            var batch = emails.Select(address => new { email = address });
            return Call<StaticSegmentMembersAddResult>("lists/static-segment-members-add", new { id = listId, seg_id = segmentId, batch });
        }

        // Start is the page number, from 0.
        public MembersResult GetAllMembersForList(string listId, string status, int start, int limit)
        {
            return Call<MembersResult>("lists/members", new { id = listId, status, opts = new { start, limit } });
        }

        private T Call<T>(string method, object parameters)
        {
            JObject body = JObject.FromObject(parameters, Serializer);
            body["apikey"] = apiKey;

            string answer;
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    answer = client.UploadString(baseUri + method + ".json", body.ToString());
                }
            }
            catch (WebException e) when (e.Response != null)
            {
                using (var reader = new StreamReader(e.Response.GetResponseStream()))
                {
                    answer = reader.ReadToEnd();
                }
            }

            JToken result = JToken.Parse(answer);
            if (result.Type == JTokenType.Object && (string)result["status"] == "error")
            {
                throw new MailChimpAPIException((string)result["error"]);
            }
            return result.ToObject<T>(Serializer);
        }
    }
}
