/*
 * Lazily returns the file paths of the server module's open documents that are schematic
 * documents, in index order. Each document is wrapped in ComWrapperExt and disposed once its path
 * is read, even when the caller stops enumerating early.
 */
using System.Collections.Generic;
using RT_ClientServerInterface;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.Base.Extensions
{
    public static class ServerModuleExtensions
    {
        /// <exception cref="COMException"></exception>
        public static IEnumerable<string> GetOpenSchDocumentsFilePaths(this IServerModule serverModule)
        {
            // The count is read once at the start, so documents opened or closed during
            // enumeration are not tracked.
            var serverDocumentsCount = serverModule.GetDocumentCount();
            for (var docIdx = 0; docIdx < serverDocumentsCount; docIdx++)
            {
                using ComWrapperExt<IServerDocument> serverDocument = new(serverModule.GetDocuments(docIdx), serverModule);
                // A null wrapped document gives a null path, which goes to the schematic check as
                // is.
                string serverDocumentFilePath = serverDocument.Value?.GetFileName();
                if (FileExtensionsHelper.IsSchematicDocument(serverDocumentFilePath))
                {
                    yield return serverDocumentFilePath;
                }
            }
        }
    }
}
