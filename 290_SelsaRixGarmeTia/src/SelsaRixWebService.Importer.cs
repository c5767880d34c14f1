using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;
using RestSharp;
using SelsaRix.GarmeTia.Models;
using SelsaRix.GarmeTia.Models.SelsaRixDocument;
using SelsaRix.GarmeTia.Models.SelsaRixGraph;
using SelsaRix.GarmeTia.Models.SelsaRixPartNumber;
using SelsaRix.GarmeTia.Properties;
using SelsaRix.InternalLogger;

namespace SelsaRix.GarmeTia
{
    /// <summary>
    /// The calls of the importer, the updater and the dashboard (part 269, also 224): BOM and
    /// catalog lookups by source id or part number, synchronous imports, part numbers, the add-in's
    /// update info, the storage quota, the local uploader's REST route and the cloud checks.
    /// </summary>
    public partial class SelsaRixWebService
    {
        /// <summary>The API url the calls go to.</summary>
        public string BaseURL
        {
            get { return _baseUrl; }
        }

        /// <summary>
        /// The BOMs made from the model <paramref name="sourceId"/> of <paramref name="sourceProduct"/>;
        /// <paramref name="type"/> (an EBOMType name) narrows them to one BOM type.
        /// </summary>
        public List<SelsaRixDocument> GetBOMDocuments(string sourceProduct, string sourceId, string type = null)
        {
            var request = new RestRequest(Resources.API_v1_SearchBOM_EndPoint, Method.GET);
            request.AddQueryParameter("sourceProduct", sourceProduct);
            request.AddQueryParameter("sourceId", sourceId);
            if (!string.IsNullOrEmpty(type))
                request.AddQueryParameter("bomType", type);
            return ReadDocuments(ExecuteAuthorized(request));
        }

        /// <summary>The BOMs whose part number is <paramref name="bomPartNumber"/>.</summary>
        public List<SelsaRixDocument> GetBOMDocumentsByPartNumber(string bomPartNumber)
        {
            var request = new RestRequest(Resources.API_v1_SearchBOM_EndPoint, Method.GET);
            request.AddQueryParameter("bomPartNumber", bomPartNumber);
            return ReadDocuments(ExecuteAuthorized(request));
        }

        /// <summary>The catalogs (inventories) made from the model <paramref name="sourceId"/>.</summary>
        public List<SelsaRixDocument> GetInventoryDocuments(string sourceProduct, string sourceId)
        {
            var request = new RestRequest(Resources.API_v1_SearchInventory_EndPoint, Method.GET);
            request.AddQueryParameter("sourceProduct", sourceProduct);
            request.AddQueryParameter("sourceId", sourceId);
            return ReadDocuments(ExecuteAuthorized(request));
        }

        /// <summary>The sub-documents of the BOM <paramref name="bomDocumentId"/> as graph nodes.</summary>
        public List<GraphNode> GetBOMDocumentComposition(string bomDocumentId)
        {
            var response = ExecuteAuthorized(new RestRequest(WithId(Resources.API_v1_GetComposition_EndPoint, bomDocumentId), Method.GET));
            return Utils.DeserializeJSON<List<GraphNode>>(response.Content) ?? new List<GraphNode>();
        }

        /// <summary>The BOM templates of the account.</summary>
        public List<Models.SelsaRixTemplate> GetTemplateList()
        {
            var response = ExecuteAuthorized(new RestRequest(Resources.API_v1_Template_EndPoint, Method.GET));
            return Utils.DeserializeJSON<List<Models.SelsaRixTemplate>>(response.Content) ?? new List<Models.SelsaRixTemplate>();
        }

        /// <summary>The catalogs holding an item with part number <paramref name="partNumber"/>.</summary>
        public List<GraphNode> GetCatalogListByPartNumber(string partNumber)
        {
            var request = new RestRequest(Resources.API_v1_GetCatalogsByPartNumber_EndPoint, Method.GET);
            request.AddQueryParameter("partNumber", partNumber);
            var response = ExecuteAuthorized(request);
            return Utils.DeserializeJSON<List<GraphNode>>(response.Content) ?? new List<GraphNode>();
        }

        public bool DelBOMDocument(string id)
        {
            return ExecuteAuthorized(new RestRequest(WithId(Resources.API_v1_GetBOMDocument_EndPoint, id), Method.DELETE)).IsSuccessful;
        }

        /// <summary>
        /// Imports a BOM at once; <paramref name="parameters"/> is the query (for example
        /// "bomType=MultiLevelBOM"). Returns the documents made.
        /// </summary>
        public List<SelsaRixDocument> ImportBOM(string body, string parameters)
        {
            return Import(Resources.API_v1_ImportBOM_EndPoint, body, parameters);
        }

        /// <summary>Imports a part catalog at once; see <see cref="ImportBOM"/>.</summary>
        public List<SelsaRixDocument> ImportPartCatalog(string body, string parameters)
        {
            return Import(Resources.API_v1_ImportPartCatalog_EndPoint, body, parameters);
        }

        /// <summary>Adds the next part number to the catalog <paramref name="catalogId"/> and returns it.</summary>
        public PartNumberDocument CreateAndGetNextPartNumber(string catalogId)
        {
            var response = ExecuteAuthorized(new RestRequest(WithId(Resources.API_v1_CreateAndGetNextPartNumber_EndPoint, catalogId), Method.POST));
            return Utils.DeserializeJSON<PartNumberDocument>(response.Content);
        }

        /// <summary>
        /// The latest add-in of <paramref name="sourceProduct"/> (version and download link); asked
        /// without sign-in. Null when the API has none.
        /// </summary>
        public PluginInfo GetPluginInfo(string sourceProduct)
        {
            var request = new RestRequest(Resources.API_v1_PluginInfo_EndPoint, Method.GET);
            request.AddQueryParameter("sourceProduct", sourceProduct);
            var response = Execute(request);
            if (response.StatusCode != HttpStatusCode.OK || string.IsNullOrEmpty(response.Content))
            {
                Log.Warn("SelsaRixWebService.GetPluginInfo(). status:'{0}'", response.StatusCode);
                return null;
            }
            return Utils.DeserializeJSON<PluginInfo>(response.Content);
        }

        /// <summary>Size and use of the account's SelsaRix storage.</summary>
        public StorageSizeToken GetCloudFreeSpace()
        {
            var response = ExecuteAuthorized(new RestRequest(Resources.API_v1_GetStorageFreeSpace_EndPoint, Method.GET));
            return Utils.DeserializeJSON<StorageSizeToken>(response.Content);
        }

        /// <summary>
        /// Hands <paramref name="request"/> (an upload request of the uploader service) as JSON to the
        /// uploader's REST route on this machine at <paramref name="port"/>; returns its answer.
        /// </summary>
        public bool UploadFiles(object request, string port)
        {
            var client = new RestClient(string.Format("http://localhost:{0}", port));
            var restRequest = JsonRequest("/uploaderService", Method.POST, Utils.ToJSON(request));
            var response = client.Execute(restRequest);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                Log.Warn("SelsaRixWebService.UploadFiles(). status:'{0}'", response.StatusCode);
                return false;
            }
            bool result;
            return bool.TryParse(response.Content?.Trim().Trim('"'), out result) && result;
        }

        /// <summary>
        /// True when a project named <paramref name="projectName"/> is in one of the hubs that the
        /// Autodesk token <paramref name="accessToken"/> reaches at <paramref name="url"/>.
        /// </summary>
        public bool ProjectExistInA360(string accessToken, string projectName, string url)
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            var client = new RestClient(url);
            foreach (var hubId in ReadDataIds(client, "/project/v1/hubs", accessToken))
            {
                var projects = ReadData(client, "/project/v1/hubs/" + hubId + "/projects", accessToken);
                if (projects.Any(p => string.Equals((string)p.SelectToken("attributes.name"), projectName, StringComparison.Ordinal)))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A fresh Google Drive token for the stored cloud configuration (Base64 JSON), or null when the
        /// stored one is still valid.
        /// </summary>
        public string RefreshGoogleDriveToken(string cloudConfiguration)
        {
            return RefreshCloudToken(cloudConfiguration, "Google Drive");
        }

        /// <summary>As <see cref="RefreshGoogleDriveToken"/>, for OneDrive.</summary>
        public string RefreshOneDriveToken(string cloudConfiguration)
        {
            return RefreshCloudToken(cloudConfiguration, "OneDrive");
        }

        private string RefreshCloudToken(string cloudConfiguration, string storage)
        {
            var configuration = Utils.DeserializeJSON<JObject>(Utils.Base64Decode(cloudConfiguration));
            var expiresAt = configuration?.Value<DateTime?>("expires_at");
            if (expiresAt == null || expiresAt.Value > DateTime.Now)
                return null;
            // The refresh needs the storage's token address and app keys, which this client does
            // not hold (the sign-in program keeps them); the caller logs this and keeps the stored
            // configuration.
            throw new NotSupportedException(storage + " token refresh: no token address is configured for this client.");
        }

        private List<SelsaRixDocument> Import(string endPoint, string body, string parameters)
        {
            var resource = string.IsNullOrEmpty(parameters) ? endPoint : endPoint + (endPoint.Contains("?") ? "&" : "?") + parameters;
            var request = JsonRequest(resource, Method.POST, body);
            var token = GetToken(false);
            if (!string.IsNullOrEmpty(token))
                request.AddHeader("Authorization", "Bearer " + token);
            var response = Execute(request);
            if ((int)response.StatusCode >= 400 && response.StatusCode != HttpStatusCode.Unauthorized)
            {
                // An import that would make the inventory too big is refused with an error body
                // naming the cause in metadata.error.
                var error = Utils.DeserializeJSON<InventorySizeErrorInfo>(response.Content);
                if (!string.IsNullOrEmpty(error?.metadata?.error))
                    throw new APIInventorySizeExceededException("{0}", error.message ?? error.metadata.error);
            }
            if (response.StatusCode == HttpStatusCode.Unauthorized)
                throw new APIUnauthorizedException("Unauthorized: {0}", request.Resource);
            if ((int)response.StatusCode >= 400 || response.ResponseStatus != ResponseStatus.Completed)
                throw new APIException(string.Format("{0} {1}: {2}", request.Method, request.Resource, response.StatusCode));
            return ReadDocuments(response);
        }

        private static List<SelsaRixDocument> ReadDocuments(IRestResponse response)
        {
            return Utils.DeserializeJSON<List<SelsaRixDocument>>(response.Content) ?? new List<SelsaRixDocument>();
        }

        private static IEnumerable<string> ReadDataIds(RestClient client, string resource, string accessToken)
        {
            return ReadData(client, resource, accessToken).Select(d => (string)d["id"]).Where(id => !string.IsNullOrEmpty(id)).ToList();
        }

        /// <summary>The "data" array of an Autodesk data-management answer; empty on any failure.</summary>
        private static List<JToken> ReadData(RestClient client, string resource, string accessToken)
        {
            var request = new RestRequest(resource, Method.GET);
            request.AddHeader("Authorization", "Bearer " + accessToken);
            var response = client.Execute(request);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                Log.Warn("SelsaRixWebService.ProjectExistInA360(). {0} status:'{1}'", resource, response.StatusCode);
                return new List<JToken>();
            }
            var data = Utils.DeserializeJSON<JObject>(response.Content)?["data"] as JArray;
            return data?.ToList() ?? new List<JToken>();
        }
    }
}
