// Stand-in for the REST helpers of Tessitura's client library, which no package registry serves.
// Only the members that this program calls are here; they make real HTTP calls with JSON bodies.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Tessitura.Service.Client.Security;

namespace Tessitura.Services.Common.Client.Utils
{
    public class RestResponse<T>
    {
        public T ResponseObject { get; set; }

        // The server's messages when it answers with an error status; empty on success.
        public List<string> ErrorMessages { get; set; } = new List<string>();
    }

    public class RestClient
    {
        private readonly string url;
        private UserCredentials credentials;

        private RestClient(string url)
        {
            this.url = url;
        }

        public static RestClient At(string url)
        {
            return new RestClient(url);
        }

        public RestClient For(UserCredentials credentials)
        {
            this.credentials = credentials;
            return this;
        }

        public RestResponse<T> Get<T>()
        {
            return Send<T>("GET", null);
        }

        public RestResponse<TResponse> Post<TRequest, TResponse>(TRequest request)
        {
            return Send<TResponse>("POST", request);
        }

        public RestResponse<TResponse> Put<TRequest, TResponse>(TRequest request)
        {
            return Send<TResponse>("PUT", request);
        }

        private RestResponse<T> Send<T>(string method, object body)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Accept = "application/json";
            request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials.ToString()));
            if (body != null)
            {
                request.ContentType = "application/json";
                using (var writer = new StreamWriter(request.GetRequestStream()))
                {
                    writer.Write(JsonConvert.SerializeObject(body));
                }
            }

            var result = new RestResponse<T>();
            try
            {
                using (var response = request.GetResponse())
                {
                    result.ResponseObject = JsonConvert.DeserializeObject<T>(Read(response));
                }
            }
            catch (WebException e) when (e.Response != null)
            {
                using (e.Response)
                {
                    result.ErrorMessages = JsonConvert.DeserializeObject<List<string>>(Read(e.Response));
                }
            }
            return result;
        }

        private static string Read(WebResponse response)
        {
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }
    }

    // A combo box entry whose parameterless form stands for "none": no ID and an empty name.
    public class NoneableListItem
    {
        public NoneableListItem()
        {
            Name = String.Empty;
        }

        public NoneableListItem(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public int? ID { get; set; }
        public string Name { get; set; }
    }
}
