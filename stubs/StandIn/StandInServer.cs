// Stand-in for the Tessitura REST server and the MailChimp API 2.0 service, so that the program can be
// run and tested without them: an HttpListener on 127.0.0.1 whose state is held in memory, seeded from
// data.json beside it. Tessitura is served under /tessitura/, MailChimp under /mailchimp/2.0/.
// Each change it makes is printed on its console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandIn
{
    public class StandInServer
    {
        private readonly HttpListener listener = new HttpListener();
        private int status;

        public StandInServer(string prefix, string dataFile)
        {
            JObject data = JObject.Parse(File.ReadAllText(dataFile));
            TessituraData = (JObject)data["Tessitura"];
            MailChimpData = (JObject)data["MailChimp"];
            listener.Prefixes.Add(prefix);
        }

        public JObject TessituraData { get; }
        public JObject MailChimpData { get; }

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8090/";
            new StandInServer(prefix, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json")).Start();
            Console.WriteLine("Stand-in listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
                    {
                        // Stopped.
                        return;
                    }
                    Handle(context);
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            JToken answer;
            status = 200;
            try
            {
                if (path.StartsWith("/tessitura/"))
                {
                    answer = Tessitura(context.Request, path.Substring("/tessitura/".Length), body);
                }
                else if (path.StartsWith("/mailchimp/2.0/") && path.EndsWith(".json"))
                {
                    answer = MailChimp(path.Substring(15, path.Length - 20), JObject.Parse(body));
                }
                else
                {
                    status = 404;
                    answer = new JArray("No resource at " + path);
                }
            }
            catch (Exception e)
            {
                status = 500;
                answer = new JArray(e.Message);
            }

            byte[] bytes = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private JToken Tessitura(HttpListenerRequest request, string path, string body)
        {
            // HTTP Basic authentication of "username:usergroup:machine:password".
            string authorization = request.Headers["Authorization"] ?? "";
            string credentials = authorization.StartsWith("Basic ") ? Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))) : "";
            if (!TessituraData["Users"].Any(u => String.Join(":", u["UserName"], u["UserGroup"], u["Machine"], u["Password"]) == credentials))
            {
                status = 401;
                return new JArray("Invalid user name, group, machine or password.");
            }

            JToken[] addresses = TessituraData["ElectronicAddresses"].ToArray();
            string id = Regex.Match(path, @"\d+").Value;
            switch (request.HttpMethod + " " + Regex.Replace(path, @"/\d+", "/{id}"))
            {
                case "POST Security/Authenticate/":
                    return new JObject();
                case "GET Finance/Lists/":
                    return new JArray(TessituraData["Lists"].Select(l => new JObject { ["Id"] = l["Id"], ["Description"] = l["Description"] }));
                case "GET Finance/Lists/{id}/Contents/":
                    JToken list = TessituraData["Lists"].FirstOrDefault(l => (string)l["Id"] == id);
                    if (list == null)
                    {
                        break;
                    }
                    int[] constituents = list["ConstituentIds"].Values<int>().ToArray();
                    return new JArray(addresses.Where(a => constituents.Contains((int)a["ConstituentId"]))
                        .Select(a => new JObject { ["ConstituentId"] = a["ConstituentId"], ["Address"] = a["Address"] }));
                case "GET CRM/ElectronicAddresses/":
                    return new JArray(addresses.Where(a => String.Equals((string)a["Address"], request.QueryString["address"], StringComparison.OrdinalIgnoreCase)));
                case "PUT CRM/ElectronicAddresses/{id}":
                    JToken address = addresses.FirstOrDefault(a => (string)a["Id"] == id);
                    if (address == null)
                    {
                        break;
                    }
                    address["MarketIndicatorId"] = JObject.Parse(body)["MarketIndicatorId"];
                    Console.WriteLine("Tessitura: e-market indicator of {0} set to {1}", address["Address"], address["MarketIndicatorId"]);
                    return address;
                case "POST CRM/Attributes/":
                    JObject attribute = JObject.Parse(body);
                    ((JArray)TessituraData["Attributes"]).Add(attribute);
                    Console.WriteLine("Tessitura: constituent {0} given attribute {1} = {2}", attribute["ConstituentId"], attribute["KeywordId"], attribute["Value"]);
                    return attribute;
            }
            status = 404;
            return new JArray("No resource at " + path);
        }

        private JToken MailChimp(string method, JObject request)
        {
            if ((string)request["apikey"] != (string)MailChimpData["ApiKey"])
            {
                return Error(104, "Invalid_ApiKey", "Invalid MailChimp API key: " + request["apikey"]);
            }
            if (method == "lists/list")
            {
                // Sorted by the time of creation, the one sort field that is served.
                IEnumerable<JToken> lists = MailChimpData["Lists"].OrderBy(l => (string)l["date_created"]);
                if (String.Equals((string)request["sort_dir"], "DESC", StringComparison.OrdinalIgnoreCase))
                {
                    lists = lists.Reverse();
                }
                // Any filters in the request are ignored, so every list comes back, whereas
                // MailChimp's lists/list narrows its result by them.
                return Page(lists.Select(l => new JObject { ["id"] = l["id"], ["name"] = l["name"], ["date_created"] = l["date_created"] }), request);
            }

            JToken list = MailChimpData["Lists"].FirstOrDefault(l => (string)l["id"] == (string)request["id"]);
            if (list == null)
            {
                return Error(200, "List_DoesNotExist", "Invalid MailChimp List ID: " + request["id"]);
            }
            var members = (JArray)list["members"];
            var segments = (JArray)list["segments"];
            switch (method)
            {
                case "lists/segments":
                    // All segments here are static, so a request for saved segments gets none.
                    return new JObject { ["static"] = new JArray((string)request["type"] == "saved" ? new JObject[0]
                        : segments.Select(s => new JObject { ["id"] = s["id"], ["name"] = s["name"] })) };
                case "lists/static-segment-add":
                    int segmentId = segments.Select(s => (int)s["id"]).DefaultIfEmpty(0).Max() + 1;
                    segments.Add(new JObject { ["id"] = segmentId, ["name"] = request["name"], ["members"] = new JArray() });
                    Console.WriteLine("MailChimp: static segment {0} \"{1}\" added to list {2}", segmentId, request["name"], list["name"]);
                    return new JObject { ["id"] = segmentId };
                case "lists/batch-subscribe":
                    int added = 0, updated = 0;
                    var errors = new JArray();
                    foreach (string email in request["batch"].Select(b => (string)b["email"]["email"]))
                    {
                        JToken member = Member(members, email);
                        if (member == null)
                        {
                            string state = (bool)request["double_optin"] ? "pending" : "subscribed";
                            members.Add(new JObject { ["email"] = email, ["status"] = state, ["timestamp"] = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss") });
                            Console.WriteLine("MailChimp: {0} added to list {1} as {2}", email, list["name"], state);
                            added++;
                        }
                        else if ((string)member["status"] == "unsubscribed" || !(bool)request["update_existing"])
                        {
                            errors.Add(new JObject { ["email"] = email, ["error"] = email + " is already on the list as " + member["status"] });
                        }
                        else
                        {
                            updated++;
                        }
                    }
                    return new JObject { ["add_count"] = added, ["update_count"] = updated, ["error_count"] = errors.Count, ["errors"] = errors };
                case "lists/static-segment-members-add":
                    JToken segment = segments.FirstOrDefault(s => (int)s["id"] == (int)request["seg_id"]);
                    if (segment == null)
                    {
                        return Error(231, "List_InvalidSegment", "Invalid segment ID: " + request["seg_id"]);
                    }
                    var segmentMembers = (JArray)segment["members"];
                    int success = 0, failed = 0;
                    foreach (string email in request["batch"].Select(b => (string)b["email"]))
                    {
                        JToken member = Member(members, email);
                        if (member == null || (string)member["status"] != "subscribed")
                        {
                            failed++;
                            continue;
                        }
                        if (Member(segmentMembers, email) == null)
                        {
                            segmentMembers.Add(member["email"]);
                            Console.WriteLine("MailChimp: {0} added to segment \"{1}\" of list {2}", email, segment["name"], list["name"]);
                        }
                        success++;
                    }
                    return new JObject { ["success_count"] = success, ["error_count"] = failed };
                case "lists/members":
                    string wanted = (string)request["status"] ?? "subscribed";
                    // Of opts, only start and limit are used here; MailChimp's lists/members also
                    // applies sort_field, sort_dir and segment from opts.
                    return Page(members.Where(m => (string)m["status"] == wanted), request["opts"]);
            }
            return Error(-32601, "Invalid_Method", "Unknown method: " + method);
        }

        // A member of a list, or an address of a segment, matched without regard to case.
        private static JToken Member(JArray members, string email)
        {
            return members.FirstOrDefault(m => String.Equals((string)(m.Type == JTokenType.Object ? m["email"] : m), email, StringComparison.OrdinalIgnoreCase));
        }

        // The page "start" (from 0) of "limit" items, with the count of all items.
        private static JObject Page(IEnumerable<JToken> items, JToken options)
        {
            int start = (int?)options?["start"] ?? 0, limit = (int?)options?["limit"] ?? 25;
            return new JObject { ["total"] = items.Count(), ["data"] = new JArray(items.Skip(start * limit).Take(limit)) };
        }

        private JObject Error(int code, string name, string message)
        {
            status = 500;
            return new JObject { ["status"] = "error", ["code"] = code, ["name"] = name, ["error"] = message };
        }
    }
}
