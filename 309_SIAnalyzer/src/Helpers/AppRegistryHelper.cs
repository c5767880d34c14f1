/*
 * Talks to an app registry SOAP web service. Each call builds a SOAP envelope, posts it with
 * SendXml and wraps the reply as a SoapResponse, which is searched by tag name. Login makes sure
 * the host portal is logged in and forwards its credentials. The session id from that reply is
 * passed to GetProductByHRID and CreateTrialLicense; the latter first looks up the product to get
 * its Guid. Transport errors become exceptions that carry the SOAP fault text.
 */
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Xml;
using System.Xml.Linq;
using DXP;

namespace SIAnalyzer.Helpers
{
    public static class AppRegistryHelper
    {
        /// <summary>
        /// Every request reads this value at call time, so changing it redirects later calls.
        /// </summary>
        public static string ServiceUrl { get; set; } = "https://appregistry.vendor.example/AppRegistryWebService.asmx";

        private static HttpWebRequest CreateWebRequest(string url)
        {
            var webRequest = (HttpWebRequest) WebRequest.Create(url);
            webRequest.ContentType = "text/xml;charset=\"utf-8\"";
            webRequest.Accept = "text/xml";
            webRequest.Method = "POST";

            return webRequest;
        }

        private static bool IsXml(string s)
        {
            // Only text that starts exactly with an XML declaration counts as XML; leading
            // whitespace makes the check fail.
            return s?.StartsWith("<?xml") == true;
        }

        private static SoapResponse ParseSoapResponse(string text)
        {
            if (!IsXml(text))
                text = "<?xml version=\"1.0\" encoding=\"utf - 8\"?>" + "\n" + "<NoXML>" + text + "</NoXML>";

            return new SoapResponse(XDocument.Parse(text));
        }

        private static string ExtractErrorMessageFromSoapResponse(string text)
        {
            return ParseSoapResponse(text).GetTagValueOrNull("faultstring");
        }

        private static string ExtractErrorMessageFromSoapResponse(WebResponse response)
        {
            var stream = response?.GetResponseStream();
            // When there is no response or no stream, as on a timeout, the result is null and only
            // the exception message remains.
            if (stream == null)
                return null;

            using var reader = new StreamReader(stream);
            return ExtractErrorMessageFromSoapResponse(reader.ReadToEnd());
        }

        private static SoapResponse SendXml(this HttpWebRequest request, XmlDocument xml)
        {
            // The request body must be written and its stream closed before GetResponse sends the
            // request.
            using (var stream = request.GetRequestStream())
            {
                xml.Save(stream);
            }

            try
            {
                using (var response = request.GetResponse())
                {
                    using (var reader = new StreamReader(response.GetResponseStream()))
                    {
                        return ParseSoapResponse(reader.ReadToEnd());
                    }
                }
            }
            catch (WebException e)
            {
                // A WebException for an error status still carries the server's reply. Its
                // faultstring is appended after a blank line, and Trim removes the trailing
                // newlines when no faultstring is found.
                throw new Exception((e.Message + "\n\n" + ExtractErrorMessageFromSoapResponse(e.Response)).Trim());
            }
            catch
            {
                throw;
            }
        }

        public static SoapResponse Login()
        {
            var portal = GlobalVars.Client.GetDXPPortal();

            // This flag is always false, so the request sends SecureLogin as false.
            bool loginToSite = false;

            // The login prompt appears only when the user is not logged in. The second check
            // throws if the user is still not logged in afterwards.
            if (!portal.LoggedIn())
                portal.Login(true, "Login to portal", new TLoginOptionSet { default(TLoginOption) });

            if (!portal.LoggedIn())
                throw new Exception("You need to be logged to portal to continue");

            var request = CreateWebRequest(ServiceUrl);
            request.Headers.Add("SOAPAction: http://tempuri.org/Login");

            var xml = new XmlDocument();
            // The user name and password are escaped with SecurityElement.Escape before insertion,
            // so characters such as ampersands cannot break the envelope.
            xml.LoadXml($@"<?xml version=""1.0"" encoding=""utf-8""?>
                <SOAP-ENV:Envelope xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:SOAP-ENV=""http://schemas.xmlsoap.org/soap/envelope/"">
                    <SOAP-ENV:Body>
                        <Login xmlns=""http://tempuri.org/"">
                            <Username>{SecurityElement.Escape(portal.UserName())}</Username>
                            <Password>{SecurityElement.Escape(portal.Password())}</Password>
                            <SecureLogin>{loginToSite.ToString().ToLower()}</SecureLogin>
                        </Login>
                    </SOAP-ENV:Body>
                </SOAP-ENV:Envelope>");

            return SendXml(request, xml);
        }

        /// <summary>
        /// Looks up a product by its HRID for a session id returned by Login; callers read fields
        /// such as Guid from the reply.
        /// </summary>
        public static SoapResponse GetProductByHRID(string sessionId, string productHRID)
        {
            var request = CreateWebRequest(ServiceUrl);
            request.Headers.Add("SOAPAction: http://tempuri.org/GetProductByHRID");

            var xml = new XmlDocument();
            xml.LoadXml($@"<?xml version=""1.0"" encoding=""utf-8""?>
                <SOAP-ENV:Envelope xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:SOAP-ENV=""http://schemas.xmlsoap.org/soap/envelope/"">
                    <SOAP-ENV:Body>
                        <GetProductByHRID xmlns=""http://tempuri.org/"">
                            <SessionID>{sessionId}</SessionID>
                            <HRID>{productHRID}</HRID>
                        </GetProductByHRID>
                    </SOAP-ENV:Body>
                </SOAP-ENV:Envelope>");

            return SendXml(request, xml);
        }

        public static SoapResponse CreateTrialLicense(string sessionId)
        {
            var product = GetProductByHRID(sessionId, "VisualSIAnalyzerByKeysight");
            // GetTagValue throws when the reply has no Guid element, so no license request is sent
            // for an unknown product.
            var productGuid = product.GetTagValue("Guid");

            var request = CreateWebRequest(ServiceUrl);
            request.Headers.Add("SOAPAction: http://tempuri.org/CreateEvaluationLicense");

            var xml = new XmlDocument();
            xml.LoadXml($@"<?xml version=""1.0"" encoding=""utf-8""?>
                <SOAP-ENV:Envelope xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:SOAP-ENV=""http://schemas.xmlsoap.org/soap/envelope/"">
                    <SOAP-ENV:Body>
                        <CreateEvaluationLicense xmlns=""http://tempuri.org/"">
                            <SessionID>{sessionId}</SessionID>
                            <ProductGUID>{productGuid}</ProductGUID>
                        </CreateEvaluationLicense>
                    </SOAP-ENV:Body>
                </SOAP-ENV:Envelope>");

            return SendXml(request, xml);
        }

        /// <summary>
        /// Wraps the parsed reply as an XDocument. The lookups match local names without case and
        /// ignore namespaces, so 'guid' finds a Guid element in the tempuri namespace.
        /// </summary>
        public class SoapResponse : XDocument
        {
            public SoapResponse(XDocument other) : base(other) { }

            public string GetTagValue(string tagName)
            {
                // The first match in document order wins, and Value joins all text found under
                // that element.
                foreach (var el in Descendants())
                    if (string.Equals(el.Name.LocalName, tagName, StringComparison.InvariantCultureIgnoreCase))
                        return el.Value;

                throw new Exception($"Tag \"{tagName}\" not found in SOAP response");
            }

            public string GetTagValueOrNull(string tagName)
            {
                foreach (var el in Descendants())
                    if (string.Equals(el.Name.LocalName, tagName, StringComparison.InvariantCultureIgnoreCase))
                        return el.Value;

                // This runs the same search as GetTagValue but returns null instead of throwing,
                // which suits optional tags such as faultstring.
                return null;
            }

            public bool TagExists(string tagName)
            {
                foreach (var el in Descendants())
                    if (string.Equals(el.Name.LocalName, tagName, StringComparison.InvariantCultureIgnoreCase))
                        return true;

                return false;
            }
        }
    }
}
