// The platform API of the server stand-in (part 287's GraphQL client), JSON over POST:
//   POST /platformapi/graphql   {"operationName", "query", "variables"}, answered by operation:
//     DesPartSearch      the custom parts a test adds whose part number, manufacturer or description
//                        holds the keyword (all without one), by part number; one page (first, after)
//     LatestSdmVersion   a system design model a test adds, with its highest version
// The session goes in the "token" header; another token is answered with the GraphQL error code
// AuthInvalidToken, an unknown operation with an error, both with status 200 as GraphQL servers do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace ComponentSyncServer
{
    public sealed partial class StandInServer
    {
        /// <summary>
        /// Tests register custom parts and system model versions through the two Add methods, which
        /// build the GraphQL-shaped JSON up front and append it under the shared sync lock.
        /// HandlePlatformApi, reached from Handle for POSTs to PlatformApiPath, later reads those
        /// lists under the same lock. A search filters and sorts the parts by part number without
        /// regard to case, then reads the offset as a plain integer start index, so the end cursor
        /// it returns is start plus page length and can be sent back as the next offset: with 5
        /// matches, offset "2" and pageSize 2, parts 3 and 4 come back with endCursor "4" and
        /// hasNextPage true. When the token matches but LatestSdmVersion finds no model with that
        /// id, the reply still has data, with sysSdmSystemModelById null.
        /// </summary>
        private const string PlatformApiPath = "/platformapi/graphql";
        private readonly List<JObject> platformParts = new List<JObject>();
        private readonly List<(string Id, string Name, int Version, string DownloadUrl)> systemModelVersions = new List<(string, string, int, string)>();

        /// <summary>The platform API's address, as discovery hands it out.</summary>
        public string PlatformApiAddress => Address + PlatformApiPath;

        /// <summary>A customer's part of a part source, offered by one seller at one price.</summary>
        public void AddPlatformCustomPart(string id, string manufacturer, string mpn, string description,
            string partSourceName, string partSourceGuid, string seller, string sku, int stock, double unitPrice, string currency)
        {
            var company = new JObject(new JProperty("__typename", "DesPartCompany"), new JProperty("companyId", seller), new JProperty("name", seller));
            var offer = new JObject(new JProperty("__typename", "DesPartCompanyOffer"), new JProperty("offerId", id + "-" + sku),
                new JProperty("sku", sku), new JProperty("inventoryLevel", stock),
                new JProperty("prices", new JArray(new JObject(new JProperty("__typename", "DesPartPricePoint"),
                    new JProperty("currency", currency), new JProperty("price", unitPrice), new JProperty("quantity", 1)))));
            var customPart = new JObject(new JProperty("__typename", "DesPartProviderPart"), new JProperty("providerId", partSourceGuid),
                new JProperty("manufacturer", new JObject(new JProperty("__typename", "DesPartCompany"), new JProperty("companyId", manufacturer), new JProperty("name", manufacturer))),
                new JProperty("mpn", mpn),
                new JProperty("sellers", new JArray(new JObject(new JProperty("__typename", "DesPartSellerWithOffers"), new JProperty("company", company),
                    new JProperty("customPartSource", new JObject(new JProperty("__typename", "DesPartSource"), new JProperty("name", partSourceName), new JProperty("partSourceGuid", partSourceGuid))),
                    new JProperty("offers", new JArray(offer))))));
            lock (sync)
                platformParts.Add(new JObject(new JProperty("__typename", "DesPart"), new JProperty("id", id), new JProperty("mpn", mpn),
                    new JProperty("manufacturerName", manufacturer), new JProperty("description", description),
                    new JProperty("localSupplyPart", null), new JProperty("customPart", customPart)));
        }

        /// <summary>A version of a system design model, downloaded from the address given.</summary>
        public void AddSystemModelVersion(string id, string name, int version, string downloadUrl)
        {
            lock (sync)
                systemModelVersions.Add((id, name, version, downloadUrl));
        }

        private void HandlePlatformApi(HttpListenerRequest request, HttpListenerResponse response)
        {
            JObject body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = JObject.Parse(reader.ReadToEnd());
            var variables = body["variables"] as JObject ?? new JObject();
            var operation = (string)body["operationName"];

            JObject data;
            if (request.Headers["token"] != sessionId)
                data = null;
            else if (operation == "DesPartSearch")
                data = new JObject(new JProperty("desPartSearch", SearchPlatformParts((string)variables["keyword"], (int?)variables["pageSize"], (string)variables["offset"])));
            else if (operation == "LatestSdmVersion")
                data = new JObject(new JProperty("sysSdmSystemModelById", LatestSystemModel((string)variables["systemModelId"], (string)variables["schemaVersion"])));
            else
            {
                WriteGraphQLError(response, "The operation " + operation + " is not known.", "UnknownOperation");
                return;
            }

            if (data == null)
                WriteGraphQLError(response, "The access token is invalid.", "AuthInvalidToken");
            else
                Write(response, 200, "application/json", new JObject(new JProperty("data", data)).ToString());
        }

        private JObject SearchPlatformParts(string keyword, int? pageSize, string offset)
        {
            List<JObject> found;
            lock (sync)
                found = platformParts.Where(p => string.IsNullOrEmpty(keyword)
                        || new[] { "mpn", "manufacturerName", "description" }.Any(f => ((string)p[f] ?? "").IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0))
                    .OrderBy(p => (string)p["mpn"], StringComparer.OrdinalIgnoreCase).ToList();
            var start = int.TryParse(offset, out var after) ? after : 0;
            var page = found.Skip(start).Take(pageSize ?? found.Count).ToList();
            return new JObject(new JProperty("__typename", "DesPartSearchConnection"),
                new JProperty("nodes", new JArray(page)),
                new JProperty("pageInfo", new JObject(new JProperty("__typename", "PageInfo"),
                    new JProperty("startCursor", start.ToString()), new JProperty("endCursor", (start + page.Count).ToString()),
                    new JProperty("hasPreviousPage", start > 0), new JProperty("hasNextPage", start + page.Count < found.Count))),
                new JProperty("totalCount", found.Count));
        }

        private JObject LatestSystemModel(string id, string schemaVersion)
        {
            (string Id, string Name, int Version, string DownloadUrl) latest;
            lock (sync)
                latest = systemModelVersions.Where(v => v.Id == id).OrderByDescending(v => v.Version).FirstOrDefault();
            if (latest.Id == null)
                return null;
            return new JObject(new JProperty("__typename", "SysSdmSystemModel"), new JProperty("id", latest.Id), new JProperty("name", latest.Name),
                new JProperty("latestVersion", new JObject(new JProperty("__typename", "SysSdmSystemModelVersion"),
                    new JProperty("id", latest.Id + "/" + latest.Version), new JProperty("name", latest.Name), new JProperty("version", latest.Version),
                    new JProperty("schemaVersion", schemaVersion), new JProperty("downloadUrl", latest.DownloadUrl))));
        }

        private static void WriteGraphQLError(HttpListenerResponse response, string message, string code)
            => Write(response, 200, "application/json", new JObject(new JProperty("data", null), new JProperty("errors", new JArray(
                new JObject(new JProperty("message", message), new JProperty("extensions", new JObject(new JProperty("code", code))))))).ToString());
    }
}
