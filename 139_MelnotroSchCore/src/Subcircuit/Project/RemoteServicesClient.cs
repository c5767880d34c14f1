using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using NLog;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Melnotro.Sch.Core.Subcircuit.Project
{
    internal class RemoteServicesClient
    {
        public string SessionId { get; set; }
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        // Normally only 1 url is used but if there is a failure try again on a different url.
        private IList<string> serviceUrls = new List<string>();

        public RemoteServicesClient(string url)
        {
            serviceUrls.Add(url);
            AddAlternateUrl(url);
        }

        /// <summary>
        /// Download a specific document from the server.
        /// </summary>
        public async Task<Stream> DownloadProjectReleaseAsync(string projectGuid, string fileName)
        {
            // Only the first url is used here, with no fallback to the alternate one.
            var uri = new Uri($"{serviceUrls[0]}/api/download/DownloadWorkingFile?projectGuid={projectGuid}&vcsRevision=&path={Uri.EscapeDataString(fileName)}");
            try
            {
                using var client = new HttpClient();
                client.DefaultRequestHeaders.Add("Authorization", "AFSSessionID " + SessionId);
                return await client.GetStreamAsync(uri);
            }
            catch (Exception ex)
            {
                Logger.Error(
                    $"RemoteServicesClient.DownloadProjectReleaseAsync({projectGuid}, {fileName}) failed: '{ex.Message}'");
            }

            return null;
        }

        /// <summary>
        /// Gets used components Design ids from server.
        /// </summary>
        /// <returns>List of documents and used components for each document.</returns>
        public async Task<string> GetUsedComponentsDesignIdsFromMetadataAsync()
        {
            // The url passed to the constructor is the metadata URL itself, so it is fetched
            // as-is.
            var uri = serviceUrls[0];
            try
            {
                var handler = new HttpClientHandler
                {
                    AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
                };
                using var client = new HttpClient(handler);
                var response = await client.GetStringAsync(uri);
                var ids = ExtractComponentDesignIdsFromMetadata(response);
                // If the JSON has no "components" the id list is null and string.Join throws,
                // which the catch turns into an empty string.
                return string.Join(",", ids);
            }
            catch (Exception ex)
            {
                Logger.Error(
                    $"RemoteServicesClient.GetUsedComponentsDesignIdsFromMetadataAsync() failed: '{ex.Message}'");
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the schematic documents of a project from the server, trying each service url in turn.
        /// </summary>
        public async Task<IList<MetadataInfo>> GetProjectDataAsync(string projectGuid)
        {
            // Urls are tried in order and the first successful response wins, even if parsing it
            // returns null.
            foreach (var serviceUrl in serviceUrls)
            {
                var uri = new Uri(serviceUrl + "/viewer/api/widget/get/data/" + projectGuid);
                try
                {
                    using var client = new HttpClient();
                    client.DefaultRequestHeaders.Add("X-Auth", SessionId ?? "");
                    var data = await client.GetStringAsync(uri);
                    return ExtractSchematicDocuments(data);
                }
                catch (Exception ex)
                {
                    Logger.Error($"RemoteServicesClient.GetProjectDataAsync({projectGuid}) failed: '{ex.Message}'");
                }
            }

            return null;
        }

        private static IList<string> ExtractComponentDesignIdsFromMetadata(string response)
        {
            var result = JsonConvert.DeserializeObject(response) as JObject;
            if (result == null ||
                !result.TryGetValue("components", out var components))
            {
                return null;
            }

            var ids = new List<string>();
            foreach (var component in components)
            {
                var designItemId = component["designItemId"]?.ToString();
                if (!string.IsNullOrEmpty(designItemId))
                {
                    ids.Add(designItemId);
                }
            }
            
            return ids;
        }

        private static IList<MetadataInfo> ExtractSchematicDocuments(string result)
        {
            // Expected shape: {"data": {"files": [ {fileType, originalName, dataFileUrl}, ... ]}};
            // anything else yields null.
            if (!(JsonConvert.DeserializeObject(result) is JObject root) ||
                !root.TryGetValue("data", out var data) ||
                !(data is JObject) ||
                !(data["files"] is { } files))
            {
                return null;
            }

            var documents = new List<MetadataInfo>();
            foreach (JToken file in files)
            {
                var type = file["fileType"]?.ToString();
                var name = file["originalName"]?.ToString();
                var dataUrl = file["dataFileUrl"]?.ToString();
                var isProject = string.Equals(type, "Metadata");
                if (string.Equals(type, "SchMetadata") || isProject)
                {
                    if (!string.IsNullOrEmpty(dataUrl) && !string.IsNullOrEmpty(name))
                    {
                        documents.Add(new MetadataInfo(dataUrl, name, isProject));
                    }
                }
            }

            return documents;
        }

        /// <summary>
        /// If you are on preproduction web services then the preproduction service user is not granted access to the
        /// US Content server. So we need to try the EU content server before giving up.
        /// </summary>
        /// <remarks>
        /// If we could reliably get the client IP address and or the CAL location then we could avoid the performance hit
        /// of trying twice.
        /// </remarks>
        private void AddAlternateUrl(string url)
        {
            int dotIndex = url.IndexOf('.');
            if (dotIndex < 0)
            {
                return;
            }

            // If there is no "//", IndexOf gives -1 and startUrl is empty, so no alternate is
            // added.
            string startUrl = url.Substring(0, url.IndexOf("//", StringComparison.Ordinal) + 2);
            string remainingUrl = url.Substring(dotIndex);
            if (string.IsNullOrEmpty(startUrl) || string.IsNullOrEmpty(remainingUrl))
            {
                return;
            }

            serviceUrls.Add(startUrl + "eur" + remainingUrl);
        }
    }
}
