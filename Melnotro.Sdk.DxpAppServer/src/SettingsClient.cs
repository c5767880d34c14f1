using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// The client of the server's settings service (SOAP): the values of the named settings,
    /// asked for in the given session. A setting the server does not hold is absent from the answer.
    /// </summary>
    public class SettingsClient
    {
        private readonly string serviceUrl;
        private readonly string sessionId;

        public SettingsClient(string serviceUrl, string sessionId)
        {
            this.serviceUrl = serviceUrl;
            this.sessionId = sessionId;
        }

        public Dictionary<string, string> GetSettings(string[] keys)
        {
            var settings = SoapInvoker.Invoke<SettingValue[]>(serviceUrl, "GetSettings", ("sessionId", sessionId), ("keys", keys));
            return (settings ?? new SettingValue[0])
                .GroupBy(s => s.Key)
                .ToDictionary(g => g.Key, g => g.First().Value);
        }

        /// <summary>
        /// One setting of the service's answer.
        /// </summary>
        [XmlType("Setting")]
        public class SettingValue
        {
            public string Key { get; set; }

            public string Value { get; set; }
        }
    }
}
