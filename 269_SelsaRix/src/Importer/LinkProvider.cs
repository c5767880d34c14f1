/*
 * Builds web-app spreadsheet links for the BOM or inventory document that belongs to a CAD entity.
 * The constructor creates the web service and derives the app base URL from the configuration.
 * UpdateApiConfiguration rebuilds both when the API URL or login changes. A document id is looked
 * up by source product and source id for assemblies, or by part number for other entities. The id
 * is then formatted into a spreadsheet URL, and the ResolveBOMLink overloads append the CAD system
 * name and a fresh token.
 */
using System;
using System.Linq;

using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.GarmeTia;
using SelsaRix.GarmeTia.Models.SelsaRixGraph;
using SelsaRix.Serializer;
using SelsaRix.Serializer.Model;

namespace SelsaRix.Importer
{
    public class LinkProvider
    {
        private readonly ConfigurationModel _configuration;
        /// <summary>
        /// Read once at construction and not refreshed by UpdateApiConfiguration.
        /// </summary>
        private readonly string _cadSystemName;

        /// <summary>
        /// App URL derived from the API URL; the spreadsheet links are built on it rather than on
        /// the API address.
        /// </summary>
        private string _baseUrl;
        private SelsaRixWebService _api;

        public LinkProvider(ConfigurationModel configuration)
        {
            _configuration = configuration;
            _cadSystemName = _configuration.GetCadSystemDisplayName();

            InitializeApiConfiguration();
        }

        /// <summary>
        /// Keeps the current service when its base URL contains the configured API URL as a
        /// substring and the login is unchanged; otherwise rebuilds both the base URL and the
        /// service.
        /// </summary>
        public void UpdateApiConfiguration()
        {
            if (_api.BaseURL.Contains(_configuration.UrlApi)
                && _api.Login.Equals(_configuration.UserLogin))
            {
                return;
            }

            InitializeApiConfiguration();
        }

        /// <summary>
        /// Requests a token before the lookup but returns the URL without it; null means no
        /// matching document was found.
        /// </summary>
        public string GetBoMUrl(ICADEntity entity, SerializerContext seralizerContext)
        {
            _api.GetToken(true);
            var documentId = GetDocumentId(entity, seralizerContext);

            if (string.IsNullOrEmpty(documentId))
            {
                return null;
            }

            // Assemblies link to the multilevel BOM and every other entity type to the inventory
            // view.
            return GetDocumentUrl(documentId, entity.Type == CADEntityType.Assembly ? EBOMType.MULTILEVEL : EBOMType.INVENTORY);
        }

        /// <summary>
        /// Same lookup as GetBoMUrl, but also adds the CAD system, a minimal layout and the token
        /// to the query string.
        /// </summary>
        public string ResolveBOMLink(ICADEntity entity, SerializerContext seralizerContext)
        {
            var token = _api.GetToken(true);

            var documentId = GetDocumentId(entity, seralizerContext);

            if (string.IsNullOrEmpty(documentId))
            {
                return null;
            }


            var bomLink = GetDocumentUrl(documentId, entity.Type == CADEntityType.Assembly ? EBOMType.MULTILEVEL : EBOMType.INVENTORY);

            return $"{bomLink}&cadSystem={_cadSystemName}&layout=minimal&token={token}";
        }

        /// <summary>
        /// For a known id; an empty id returns an empty string rather than null, and no layout
        /// parameter is added.
        /// </summary>
        public string ResolveBOMLink(string documentId, CADEntityType entityType = CADEntityType.Assembly)
        {
            if (string.IsNullOrEmpty(documentId))
            {
                return string.Empty;
            }

            var token = _api.GetToken(true);

            var bomLink = GetDocumentUrl(documentId, entityType == CADEntityType.Assembly ? EBOMType.MULTILEVEL : EBOMType.INVENTORY);

            return $"{bomLink}&cadSystem={_cadSystemName}&token={token}";
        }

        private void InitializeApiConfiguration()
        {
            _baseUrl = Utils.GetAppUrlByApiUrl(_configuration.UrlApi);
            _api = new SelsaRixWebService(_configuration);
        }

        /// <summary>
        /// Uses only the first match: the first BOM document for an assembly, or the first catalog
        /// entry's ItemsId for the part number otherwise.
        /// </summary>
        private string GetDocumentId(ICADEntity entity, SerializerContext seralizerContext)
        {
            var bomName = seralizerContext.GetName(entity);
            var sourceId = seralizerContext.GetSourceID(entity);

            if (entity.Type == CADEntityType.Assembly)
            {
                var boms = _api.GetBOMDocuments(seralizerContext.SourceProductName, sourceId);

                if (boms == null)
                {
                    return null;
                }

                return boms.FirstOrDefault()?.Id;
            }
            else
            {
                var catalogList = _api.GetCatalogListByPartNumber(bomName);

                if (catalogList == null)
                {
                    return null;
                }

                return catalogList.FirstOrDefault()?.ItemsId;
            }
        }

        /// <summary>
        /// E.g. INVENTORY gives "{base}/spreadsheet/inventory/{id}?viewMode=single" and MULTILEVEL
        /// gives ".../bom/{id}?viewMode=multiple"; any other type gives the bom path with single
        /// view mode.
        /// </summary>
        private string GetDocumentUrl(string bomId, EBOMType eBomType = EBOMType.MULTILEVEL)
        {
            const string UrlSpreadsheetTemplate = @"{0}/spreadsheet/{1}/{2}?viewMode={3}";

            var documentType = eBomType == EBOMType.INVENTORY ? "inventory" : "bom";
            var viewMode = eBomType == EBOMType.MULTILEVEL ? "multiple" : "single";

            return string.Format(UrlSpreadsheetTemplate, _baseUrl, documentType, bomId, viewMode);
        }
    }
}
