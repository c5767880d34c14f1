// The global sharing and token services of the server stand-in (SOAP, in the global session):
//   /sharing/sharing.asmx  GetSubjectByOriginalId   the sharing subject of a shared object
//   /token/token.asmx      GetTokenForSubject       an access token to a subject, valid one hour
// Objects are shared through AddSharedObject; a token is asked for a known subject only.
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ComponentSyncServer
{
    public sealed partial class StandInServer
    {
        private readonly Dictionary<string, string> subjects = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>How many access tokens the token service has issued.</summary>
        public int TokensIssued { get; private set; }

        /// <summary>Shares the object with <paramref name="originalId"/>; returns its subject id.</summary>
        public string AddSharedObject(string originalId)
        {
            lock (sync)
                return subjects[originalId] = Guid.NewGuid().ToString();
        }

        /// <summary>The result of a sharing or token operation; null when the operation is not one of theirs.</summary>
        private XElement HandleSharing(string operation, string name, Func<string, string> arg, out string fault)
        {
            fault = null;
            lock (sync)
            {
                switch (operation)
                {
                    case "/sharing/sharing.asmx#GetSubjectByOriginalId":
                        return subjects.TryGetValue(arg("originalId"), out var subject)
                            ? Result(name, new XElement(XName.Get("Id", Ns), subject))
                            : Result(name);
                    case "/token/token.asmx#GetTokenForSubject":
                        if (!subjects.ContainsValue(arg("subjectId") ?? ""))
                        {
                            fault = "Unknown subject " + arg("subjectId");
                            return null;
                        }
                        TokensIssued++;
                        return Result(name,
                            new XElement(XName.Get("Token", Ns), $"T{TokensIssued}-{arg("subjectId")}-{arg("accessRight")}"),
                            new XElement(XName.Get("Expiration", Ns), XmlConvertTime(DateTime.UtcNow.AddHours(1))));
                    default:
                        fault = $"Unknown operation {name} at {operation}";
                        return null;
                }
            }
        }

        private static string XmlConvertTime(DateTime time) => System.Xml.XmlConvert.ToString(time, System.Xml.XmlDateTimeSerializationMode.Utc);
    }
}
