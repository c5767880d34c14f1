// The collaboration service (MCADCS) of the server stand-in (REST, JSON, in the signed-in session):
//   GET /mcadcs/domains   the design domains the service knows (guid, description)
// Domains are added through AddCollaborationDomain.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;

namespace ComponentSyncServer
{
    public sealed partial class StandInServer
    {
        public const string CollaborationPath = "/mcadcs";

        private readonly List<JObject> collaborationDomains = new List<JObject>();

        /// <summary>Adds a design domain to the collaboration service.</summary>
        public void AddCollaborationDomain(string guid, string description)
        {
            lock (sync)
                collaborationDomains.Add(new JObject(new JProperty("Guid", guid), new JProperty("Description", description)));
        }

        private void HandleCollaboration(string path, HttpListenerRequest request, HttpListenerResponse response)
        {
            if (request.HttpMethod != "GET" || path != "/domains")
            {
                Write(response, 404, "application/json", "{\"Message\":\"Not found\"}");
                return;
            }
            lock (sync)
                Write(response, 200, "application/json", new JArray(collaborationDomains.ToArray<object>()).ToString());
        }
    }
}
