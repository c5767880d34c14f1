/*
 * Sends JSON over HTTP and packages the reply for callers. PostJson and GetJson each create a new
 * CookieAwareWebClient and set it up through ConfigureClient, using the shared UserAgentHeader and
 * Cookies properties. Each then runs a single request. CreateResponse reads the body, selected
 * headers and the cookies for the requested address while that client is still alive.
 */
using Workflow.Log;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace Workflow.Util {
    public class JsonSender
    {
        public class JsonSenderResponse
        {
            public JsonSenderResponse(string body, string contentType, CookieCollection cookies, string angularTasklist)
            {
                Body = body;
                ContentType = contentType;
                Cookies = cookies;
                AngularTasklist = angularTasklist;
            }

            public string Body { get; internal set; }
            public string ContentType { get; internal set; }
            public CookieCollection Cookies { get; internal set; }
            public string AngularTasklist { get; internal set; }
        }

        public string UserAgentHeader { get; set; }
        /// <summary>
        /// These cookies are copied into every new client, so changes to this list affect every
        /// later request.
        /// </summary>
        public IList<Cookie> Cookies { get; set; } = new List<Cookie>();

        public JsonSenderResponse PostJson(string address, string json)
        {
            Logger.Debug("Invoking {0} with data: \n{1}", address, json);
            // The client is disposed at the end of the block, so the response must be fully built
            // inside it.
            using (var client = new CookieAwareWebClient())
            {
                ConfigureClient(client);
                // UploadString sends the JSON as a POST body and returns the response text.
                string response = client.UploadString(address, json);

                return CreateResponse(response, address, client);
            }
        }

        public JsonSenderResponse GetJson(string address)
        {
            using (var client = new CookieAwareWebClient())
            {
                ConfigureClient(client);
                string response = client.DownloadString(address);

                return CreateResponse(response, address, client);
            }
        }

        /// <summary>
        /// This must be called before the client is disposed. Get returns null for a header that is
        /// absent, so ContentType or AngularTasklist may be null.
        /// </summary>
        private JsonSenderResponse CreateResponse(string body, string address, CookieAwareWebClient client)
        {
            var contentType = client.ResponseHeaders.Get("Content-Type");
            var angularTasklist = client.ResponseHeaders.Get("ANGULAR_TASKLIST");
            // Returns the cookies the client's container holds for this exact address, which
            // includes the ones added in ConfigureClient.
            var cookies = client.CookieContainer.GetCookies(new System.Uri(address));
            return new JsonSenderResponse(body, contentType, cookies, angularTasklist);
        }

        private void ConfigureClient(CookieAwareWebClient client)
        {
            client.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
            client.Headers[HttpRequestHeader.UserAgent] = UserAgentHeader;
            client.Encoding = Encoding.UTF8;

            // Adding a cookie to the container needs a domain, so each cookie in Cookies must
            // carry one.
            foreach (var cookie in Cookies)
            { 
                client.CookieContainer.Add(cookie);

            }
        }
    }
}
