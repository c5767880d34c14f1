/*
 * Fetches a design revision over HTTP into a temporary file and imports it through the design
 * import service. It then adds generated properties to the imported design. The temporary file is
 * deleted in every outcome: success, cancellation or exception.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Threading;
using Melnotro.Designer.Mechatronic.Contracts.Settings;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Repositories;
using Melnotro.Designer.Mechatronic.Interfaces;
using Melnotro.Designer.Mechatronic.Utils;

namespace Melnotro.Designer.Mechatronic.Plugin.Common
{
    public static class ProjectUtils
    {

        public static IDesignData DownloadDesignData(DesignRevisionData revision, IRepositoryService repositoryService, IDesignImportService designImportService, IErrorHandlingService errorHandlingService, ServerConnectionData connection, ILocalSettings localSettings, CancellationToken cancellationToken)
        {
            // Create temp file
            string tempFileName = Path.GetTempFileName();

            // Download design using web client
            try
            {
                // The proxy comes from the repository service for this exact URL, and the session
                // ID header identifies the vault session.
                using (WebClient webClient = new WebClient() { Proxy = repositoryService.GetWebProxy(revision.DesignUrl) })
                {
                    webClient.Headers.Add("SessionID", connection.VaultSessionID);
                    // The null-conditional operator keeps a missing error handling service from
                    // throwing here.
                    webClient.Headers[HttpRequestHeader.UserAgent] = errorHandlingService?.UserAgent;
                    // The download is synchronous and overwrites the empty file that
                    // Path.GetTempFileName created.
                    webClient.DownloadFile(revision.DesignUrl, tempFileName);
                }
                // Cancellation is checked only after the whole file has arrived. A cancelled call
                // still downloads everything, then returns null without importing.
                if (cancellationToken.IsCancellationRequested)
                {
                    return null;
                }

                // Import design from file
                using (FileStream inputStream = new FileStream(tempFileName, FileMode.Open, FileAccess.Read))
                {
                    // The import reads from a read-only stream that is disposed before the finally
                    // block deletes the file.
                    var design = designImportService.ImportDesign(inputStream, new DataImportContext());

                    // Post-process design
                    PropertyGenerator propertyGenerator = new PropertyGenerator(errorHandlingService, localSettings);
                    propertyGenerator.UpdateDesignWithGeneratedProperties(design);
                    return design;
                }
            }
            finally
            {
                // Delete temp file
                try
                {
                    // Failures while deleting are swallowed so they cannot replace the returned
                    // design or the original exception.
                    if (File.Exists(tempFileName))
                    {
                        File.Delete(tempFileName);
                    }
                }
                catch
                {
                    // ignored
                }
            }
        }
    }
}
