using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using DXP;

namespace Melnotro.Sch.Core.Subcircuit.Project
{
    internal class RemoteServicesUtils
    {

        /// <summary>
        /// Gets the information for a project in the server.
        /// Returns a list of filenames and metadataUrls for each document in the project.
        /// </summary>
        public static async Task<IList<MetadataInfo>> GetProjectData(string projectGuid)
        {
            var projectsUIUrl = Edms.GetDxpServerManager()?.GetDiscoveryService()?.ProjectsUIUrl();
            if (string.IsNullOrEmpty(projectsUIUrl))
            {
                return null;
            }
            projectsUIUrl = projectsUIUrl.Substring(0, projectsUIUrl.LastIndexOf('/'));

            var client = new RemoteServicesClient(projectsUIUrl)
            {
                SessionId = Edms.GetDxpServerManager()?.GetSessionID(),
            };
            return await client.GetProjectDataAsync(projectGuid);
        }

        /// <summary>
        /// Download the specified schematic document.
        /// </summary>
        public static async Task<Stream> DownloadSchematicDocument(string projectGuid, string documentName)
        {
            var url = Edms.GetDxpServerManager()?.GetDiscoveryService()?.ProjectsServiceUrl();
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }
            const string suffix = "/ProjectsService.asmx";
            if (url.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
            {
                url = url.Substring(0, url.LastIndexOf(suffix, StringComparison.OrdinalIgnoreCase));
            }

            var client = new RemoteServicesClient(url)
            {
                SessionId = Edms.GetDxpServerManager()?.GetSessionID(),
            };
            return await client.DownloadProjectReleaseAsync(projectGuid, documentName);
        }

        /// <summary>
        /// Gets the list of used components in a document from the server for a specific metadata URL.
        /// </summary>
        public static async Task<DocumentComponentsInfo> GetUsedComponentsDesignIdsFromMetadataAsync(string docName, string url)
        {
            var client = new RemoteServicesClient(url)
            {
                SessionId = Edms.GetDxpServerManager()?.GetSessionID(),
            };
           
            var result = await client.GetUsedComponentsDesignIdsFromMetadataAsync();
            // An empty result splits into a single empty id, so the document then lists one empty
            // item id.
            return new DocumentComponentsInfo(docName, result.Split(','));
        }
    }
}
