using System.Collections.Generic;
using RestSharp;
using SelsaRix.GarmeTia.Models.AsyncImport;
using SelsaRix.GarmeTia.Models.SelsaRixDocument;
using SelsaRix.GarmeTia.Models.SelsaRixGraph;
using SelsaRix.GarmeTia.Models.View;
using SelsaRix.GarmeTia.Properties;

namespace SelsaRix.GarmeTia
{
    /// <summary>
    /// The calls of the background uploader (part 228; 269 calls some of them too): asynchronous
    /// BOM and catalog imports with their transaction status, documents, catalogs and their links
    /// to BOMs, views, and the file references of a document. Each sends with the access token.
    /// </summary>
    public partial class SelsaRixWebService
    {
        /// <summary>Writes the file references (<paramref name="json"/>) into a BOM, catalog or custom object.</summary>
        public bool UpdateFileRefs(string bomDocumentId, string bomDocumentType, string json)
        {
            var request = JsonRequest(Resources.API_v1_UpdateFileRefs_EndPoint, Method.POST, json);
            request.AddQueryParameter("documentId", bomDocumentId);
            request.AddQueryParameter("documentType", bomDocumentType);
            return ExecuteAuthorized(request).IsSuccessful;
        }

        /// <summary>Starts an import of a BOM; the returned event carries its transaction id.</summary>
        public ImportEvent ImportBOMAsync(string body, string parameters)
        {
            return ImportAsync(Resources.API_v2_ImportBOM_EndPoint, body, parameters);
        }

        /// <summary>Starts an import of a part catalog; the returned event carries its transaction id.</summary>
        public ImportEvent ImportPartCatalogAsync(string body, string parameters)
        {
            return ImportAsync(Resources.API_v2_ImportPartCatalog_EndPoint, body, parameters);
        }

        /// <summary>Imports a custom object at once and returns the documents it made.</summary>
        public List<SelsaRixDocument> ImportCustomObject(string body)
        {
            var response = ExecuteAuthorized(JsonRequest(Resources.API_v1_ImportCustomObject, Method.POST, body));
            return Utils.DeserializeJSON<List<SelsaRixDocument>>(response.Content) ?? new List<SelsaRixDocument>();
        }

        /// <summary>The state of the import with transaction id <paramref name="txnid"/>.</summary>
        public ImportEvent GetImportStatus(string txnid)
        {
            var response = ExecuteAuthorized(new RestRequest(WithId(Resources.API_v2_TransactionStatus_EndPoint, txnid), Method.GET));
            return Utils.DeserializeJSON<ImportEvent>(response.Content);
        }

        public SelsaRixDocument GetBOMDocument(string id)
        {
            var response = ExecuteAuthorized(new RestRequest(WithId(Resources.API_v1_GetBOMDocument_EndPoint, id), Method.GET));
            return Utils.DeserializeJSON<SelsaRixDocument>(response.Content);
        }

        public SelsaRixDocument GetInventoryDocument(string id)
        {
            var response = ExecuteAuthorized(new RestRequest(WithId(Resources.API_v1_GetInventory_EndPoint, id), Method.GET));
            return Utils.DeserializeJSON<SelsaRixDocument>(response.Content);
        }

        /// <summary>The catalogs linked to the BOM <paramref name="bomId"/>.</summary>
        public List<GraphNode> GetInventoriesOfBOM(string bomId)
        {
            var response = ExecuteAuthorized(new RestRequest(WithId(Resources.API_v1_GetAllCatalogsOfBom_EndPoint, bomId), Method.GET));
            return Utils.DeserializeJSON<List<GraphNode>>(response.Content) ?? new List<GraphNode>();
        }

        public bool LinkBomToCatalog(string bomId, string catalogId)
        {
            var request = new RestRequest(Resources.API_v1_LinkBOMToCatalog, Method.POST);
            request.AddJsonBody(new Dictionary<string, string> { { "bomId", bomId }, { "itemsId", catalogId } });
            return ExecuteAuthorized(request).IsSuccessful;
        }

        /// <summary>All catalogs of the account.</summary>
        public List<GraphNode> GetCatalogList()
        {
            var response = ExecuteAuthorized(new RestRequest(Resources.API_v1_GetAllCatalogs_EndPoint, Method.GET));
            return Utils.DeserializeJSON<List<GraphNode>>(response.Content) ?? new List<GraphNode>();
        }

        /// <summary>All views of the account.</summary>
        public List<ViewStructure> GetViews()
        {
            var response = ExecuteAuthorized(new RestRequest(Resources.API_v1_GlobalViewConfigs, Method.GET));
            return Utils.DeserializeJSON<List<ViewStructure>>(response.Content) ?? new List<ViewStructure>();
        }

        public ViewStructure GetDefaultBomView()
        {
            var response = ExecuteAuthorized(new RestRequest(Resources.API_v1_GetDefaultBomView, Method.GET));
            return Utils.DeserializeJSON<ViewStructure>(response.Content);
        }

        /// <summary>Creates a view from <paramref name="view"/>; the result carries the new view's id.</summary>
        public ViewStructure CreateView(ViewTemplate view)
        {
            var response = ExecuteAuthorized(JsonRequest(Resources.API_v1_GlobalViewConfig, Method.POST, Utils.ToJSON(view)));
            return Utils.DeserializeJSON<ViewStructure>(response.Content);
        }

        private ImportEvent ImportAsync(string endPoint, string body, string parameters)
        {
            var resource = string.IsNullOrEmpty(parameters) ? endPoint : endPoint + (endPoint.Contains("?") ? "&" : "?") + parameters;
            var response = ExecuteAuthorized(JsonRequest(resource, Method.POST, body));
            return Utils.DeserializeJSON<ImportEvent>(response.Content);
        }

        private static RestRequest JsonRequest(string resource, Method method, string json)
        {
            var request = new RestRequest(resource, method);
            request.AddParameter("application/json", json ?? string.Empty, ParameterType.RequestBody);
            return request;
        }

        private static string WithId(string endPoint, string id)
        {
            return endPoint.TrimEnd('/') + "/" + id;
        }
    }
}
