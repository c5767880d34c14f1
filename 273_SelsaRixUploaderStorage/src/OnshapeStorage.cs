/*
 * Stores files in Onshape as blob elements inside a document named after the project, on the
 * production or demo-c server chosen from the configuration. Upload resolves the document through
 * a cache or a name search, creating the document when none matches. It then looks in the default
 * workspace for a blob element with the same file name, and either replaces that element's content
 * or creates a new element. It returns a link to the element. The document cache is static, so
 * every instance in the process shares it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SelsaRix.UploaderStorage.Onshape;
using SelsaRix.UploaderStorage.Onshape.Models;
using SelsaRix.InternalLogger;

namespace SelsaRix.UploaderStorage
{
    public class OnshapeStorage : IStorage
    {
        private const string CAD_BASE_URL = "https://cad.onshape.com";
        private const string DEMOC_BASE_URL = "https://demo-c.dev.onshape.com";
        /// <summary>
        /// Keys combine the base URL and the project name, so instances for the two servers never
        /// return each other's documents from this shared cache.
        /// </summary>
        private static QueueDictionary<String, OnshapeDocument> _documentHash = new QueueDictionary<string, OnshapeDocument>(10);
        private readonly OnshapeAPI _api;

        public EStorageType Type { get; private set; }

        public OnshapeStorage(CloudConfiguration config)
        {
       
            // Any storage type other than OnshapeDemoC uses the production base URL.
            if (EStorageType.OnshapeDemoC == config.storage_type)
            {
                _api = new OnshapeAPI(DEMOC_BASE_URL, config.access_token);
                Type = EStorageType.OnshapeDemoC;
                return;
            }

                _api = new OnshapeAPI(CAD_BASE_URL, config.access_token);
                Type = EStorageType.Onshape;
        }

        public void Dispose()
        {

        }

        public string Share(IStorageFile sFile)
        {
            return sFile.StorageId;
        }

        public string Upload(IStorageFile sFile, string projectName)
        {
            string filePath = sFile.FilePath;

            if (string.IsNullOrWhiteSpace(projectName))
            {
                Log.Error("OnshapeStorage.Upload(). projectName is empty:'{0}'", projectName);
                throw new ArgumentNullException("projectName cannot be null");
            }

            string fileName = Path.GetFileName(filePath);
            var document = GetDocument(projectName);
            // Null means the search found nothing and creation also returned null.
            if (document == null)
            {
                Log.Error("OnshapeStorage.Upload(). Cannot access document: '{0}'", projectName);
                throw new APIException("Cannot access document:'{0}'", projectName);
            }
            string documentId = document.Id;
            string workspaceId = document.DefaultWorkspace.Id;
            // A null id here makes the next call create a new element instead of replacing one.
            string elementId = GetBlobElementId(documentId, workspaceId, fileName);
            elementId = UpdateBlobElement(filePath, documentId, workspaceId, elementId);
            // The link is built before the check so the error message can include it.
            string url = _api.GetElementHref(documentId, workspaceId, elementId, EVersionType.Workspace);
            if (string.IsNullOrWhiteSpace(elementId))
            {
                Log.Error("Blob element was not created. file:'{0}'. url:'{1}'", filePath, url);
                throw new APIException("Blob element was not created. file:'{0}'. url:'{1}'", filePath, url);
            }
            Log.Debug("OnshapeStorage.Upload(). file:'{0}' has been send to:'{1}'", filePath, url);
            return url;
        }

        public void SetReferences(IEnumerable<IStorageFile> references, Action<IStorageFile> updateReferenceProvider)
        {
        }

        private OnshapeDocument GetDocument(string name)
        {
            OnshapeDocument document = null;
            string key = string.Format("{0}_{1}", _api.BaseUrl, name);
            if (_documentHash.TryGetValue(key, out document))
                return document;

            Log.Trace("OnshapeStorage.GetDocumentId(). Search for existing document. name:'{0}'", name);
            // Takes only a document whose name matches exactly, since a name search can also return
            // documents with a different but similar name.
            OnshapeDocuments docs = _api.GetDocuments(name, OnshapeDocumentFilter.Created);
            if (docs != null && docs.Items != null)
                document = docs.Items.FirstOrDefault(d => d != null && name.Equals(d.Name));
            if (document != null)
            {
                Log.Debug("OnshapeStorage.GetDocumentId(). Finished. name:'{0}'. documentId:'{1}'", name, document.Id);
            }
            else
            {
                Log.Trace("OnshapeStorage.GetDocumentId(). Create new document. name:'{0}'", name);
                document = _api.CreateNewDocument(name);
            }
            // Only non-null documents are cached, so a failed lookup is tried again on the next
            // upload.
            if (document != null)
                _documentHash.Add(key, document);
            return document;
        }

        /// <summary>
        /// Returns the id of the first blob element whose name equals the file name exactly.
        /// Returns null when there are no blob elements or none match.
        /// </summary>
        private string GetBlobElementId(string documentId, string workspaceId, string name)
        {
            Log.Trace("OnshapeStorage.GetElementId(). Search for blob element. documentId:'{0}'. workspaceId:'{1}'. name:'{2}'", documentId, workspaceId, name);
            List<OnshapeElement> elements = _api.GetElementListByType(documentId, workspaceId, EElementType.Blob);
            if (elements == null || elements.Count == 0)
                return null;
            var element = elements.FirstOrDefault(e => name.Equals(e.Name));
            if (element != null)
                return element.Id;
            else
                return null;
        }

        private string UpdateBlobElement(string filePath, string documentId, string workspaceId, string elementId)
        {
            // Keeps only the id of the created or updated element.
            return _api.UpdateBlobElement(filePath, documentId, workspaceId, elementId).Id;
        }
    }
}
