/*
 * Builds and sends REST requests to the Onshape API to list and create documents, list elements by
 * type and upload files as blob elements, and builds browser links to elements. Endpoint templates
 * hold placeholders that CookUriString fills from document, version and element ids before a
 * request is made. The base class supplies request setup and execution, the base URL and the
 * token.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using RestSharp;
using Newtonsoft.Json;
using SelsaRix.UploaderStorage.Onshape.Models;
using System.Linq;
using RestSharp.Authenticators;
using SelsaRix.InternalLogger;

namespace SelsaRix.UploaderStorage.Onshape
{
    public class OnshapeAPI : BaseAPI
    {
        private const string DOCUMENTS_ENDPOINT = @"/api/documents";
        private const string ELEMENTS_ENDPOINT = @"/api/documents/d/:did/[wvm]/:wvm/elements";
        private const string BLOBS_ENDPOINT = @"/api/blobelements/d/:did/[wvm]/:wvm";
        private const string HREF_PATTERN = @"/documents/:did/[wvm]/:wvm/e/:eid";
        

        public OnshapeAPI(string baseURL, string token) : base(baseURL, token) 
        {
          
        }

        /// <summary>
        /// Replaces each placeholder in turn, and String.Replace with a null value deletes the
        /// placeholder. For HREF_PATTERN with documentId "D1", versionId "W1" and elementId "E1",
        /// the result is "/documents/D1/{t}/W1/e/E1", where {t} is EnumHelper.GetID of the version
        /// type.
        /// </summary>
        private string CookUriString(String endpoint, string documentId, string versionId, EVersionType versionType = EVersionType.Workspace, string elementId = null, string partId = null)
        {
            return endpoint.Replace(":did", documentId).Replace("[wvm]", EnumHelper.GetID(versionType)).Replace(":wvm", versionId).Replace(":eid", elementId).Replace(":pid", partId);
        }

        public OnshapeDocuments GetDocuments(string q = null, OnshapeDocumentFilter filter = OnshapeDocumentFilter.Undefined, OnshapeOwnerType owner = OnshapeOwnerType.Undefined)
        {
            RestRequest request = InitRequest(DOCUMENTS_ENDPOINT, Method.GET);
            // Each option is sent only when it is set, and filter goes as its integer value.
            if (q != null)
                request.AddParameter("q", q);
            if (OnshapeDocumentFilter.Undefined != filter)
                request.AddParameter("filter", (int)filter);
            if (OnshapeOwnerType.Undefined != owner)
                request.AddParameter("owner", owner);
            return ExecuteRequest<OnshapeDocuments>(request);
        }
        
        public OnshapeDocument CreateNewDocument(string name, bool isPublic = false, OnshapeOwnerType owner = OnshapeOwnerType.Undefined, string[] tags = null)
        {
            RestRequest request = InitRequest(DOCUMENTS_ENDPOINT, Method.POST);
            request.RequestFormat = DataFormat.Json;
            // Only the name goes into the JSON body.
            request.AddBody(new { name = name });
            return ExecuteRequest<OnshapeDocument>(request);
        }

        public List<OnshapeElement> GetElementListByType(string documentId, string versionId, EElementType elemenType, EVersionType versionType = EVersionType.Workspace)
        {
            string uriString = CookUriString(ELEMENTS_ENDPOINT, documentId, versionId, versionType);
            // The element type is appended as a query string after placeholder substitution.
            uriString += String.Format(@"?elementType={0}", EnumHelper.GetValue(elemenType));
            RestRequest request = InitRequest(uriString, Method.GET);
            return ExecuteRequest<List<OnshapeElement>>(request);
        }

        public OnshapeElement UpdateBlobElement(string filePath, string documentId, string workspaceId, string elementId = null)
        {
            string uriString = CookUriString(BLOBS_ENDPOINT, documentId, workspaceId);
            if (!String.IsNullOrWhiteSpace(elementId)) // Replace the file in an existing element
                uriString += String.Format(@"/e/{0}", elementId);
            // This request is built here with its own multipart and Accept headers rather than
            // through InitRequest, and passes Token as the Authorization value. Without an element
            // id, the POST targets the document's blob endpoint itself.
            RestRequest request = new RestRequest(uriString, Method.POST);
            request.AddHeader("Content-Type", "multipart/form-data");
            request.AddHeader("Accept", "application/json");
            request.AddHeader("Authorization", Token);
            string fileName = Path.GetFileName(filePath);
            using (var stream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // The whole file is buffered in memory before it is attached as the "file"
                    // form part.
                    stream.CopyTo(ms);
                    Log.Debug("OnshapeAPI. UpdateBlobElement(). Start sending file:'{0}'. size:'{1}'", fileName, ms.Length);
                    request.AddFile("file", ms.ToArray(), fileName);
                    return ExecuteRequest<OnshapeElement>(request);
                }
            }
        } 

        public string GetElementHref(string documentId, string versionId, string elementId, EVersionType versionType = EVersionType.Workspace)
        {
            // Produces an absolute link by prefixing BaseUrl to the filled HREF_PATTERN.
            string uriString = CookUriString(HREF_PATTERN, documentId, versionId, versionType, elementId);
            return String.Format("{0}{1}", BaseUrl, uriString);
        }
    }
}
