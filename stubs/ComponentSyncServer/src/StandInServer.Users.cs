// The identity service's user directory of the server stand-in (SOAP, in the signed-in session):
//   /ids/ids.asmx  QueryUsersDetails   the users whose account id, e-mail, full name or user name
//                                      match the filter (exactly, or containing the text), of the
//                                      user GUIDs asked for when it names some
// Users are added through AddUser.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ComponentSyncServer
{
    public sealed partial class StandInServer
    {
        private readonly List<Dictionary<string, string>> users = new List<Dictionary<string, string>>();

        /// <summary>Adds a user to the directory.</summary>
        public void AddUser(string userId, string userName, string fullName, string email)
        {
            lock (sync)
                users.Add(new Dictionary<string, string> { ["UserId"] = userId, ["UserName"] = userName, ["FullName"] = fullName, ["Email"] = email });
        }

        /// <summary>The result of a directory operation; null when the operation is not one of its.</summary>
        private XElement HandleUsers(string operation, string name, Func<string, string> arg, XElement operationElement = null)
        {
            if (operation != "/ids/ids.asmx#QueryUsersDetails")
                return null;
            var userIds = operationElement?.Element(XName.Get("userIds", Ns))?.Elements().Select(e => e.Value).ToList();
            if (userIds?.Count == 0)
                userIds = null;
            var exact = arg("exact") == "true";
            bool Matches(string value, string filter) => string.IsNullOrEmpty(filter) ||
                (exact ? string.Equals(value, filter, StringComparison.OrdinalIgnoreCase) : (value ?? "").IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0);
            lock (sync)
            {
                var found = users.Where(u => (userIds == null || userIds.Contains(u["UserId"], StringComparer.OrdinalIgnoreCase)) && Matches(u["UserId"], arg("accountId")) && Matches(u["Email"], arg("email"))
                                             && Matches(u["FullName"], arg("fullName")) && Matches(u["UserName"], arg("userName")))
                    .Take(int.TryParse(arg("maxCount"), out var max) ? max : int.MaxValue);
                return Result(name, new XElement(XName.Get("Records", Ns), found.Select(u => new XElement(XName.Get("IDS_User", Ns),
                    u.Select(f => new XElement(XName.Get(f.Key, Ns), f.Value))))));
            }
        }
    }
}
