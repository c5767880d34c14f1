/*
 * Locates the integrated library server module through the DXP client, caches it, and classifies
 * library paths as database or integrated libraries by extension or reported document kind. Both
 * classification methods first reject paths with invalid characters and turn any exception into
 * false, so they do not throw to the caller.
 */
using System;
using System.IO;
using DXP;
using EDP;
using RT_ClientServerInterface;
using RT_IntegratedLibrary;

namespace IntegratedLibrary
{
    public static class GlobalVars
    {
        /// <summary>
        /// Only integrated and database libraries count as supported local library types.
        /// </summary>
        public static readonly TLibraryType[] SupportedLocalLibTypes = { TLibraryType.eLibIntegrated, TLibraryType.eLibDatabase };

        /// <summary>
        /// Computed once from the platform and reused by every path check.
        /// </summary>
        private static readonly char[] InvalidPathChars = Path.GetInvalidPathChars();
        private static ILibraryServer integratedLibraryServer;

        public static ILibraryServer IntegratedLibraryServer
        {
            // The ?? caches only a non-null server; while the client is missing or the module is
            // absent, every access repeats the lookup.
            get { return integratedLibraryServer ?? (integratedLibraryServer = GetIntegratedLibraryServer()); }
        }

        public static ILibraryDataReader LibraryDataReader
        {
            get
            {
                var server = IntegratedLibraryServer;
                // Asks the server for a data reader on every access rather than caching one, and
                // yields null when no server is found.
                return server == null ? null : server.GetDataReader();
            }
        }

        private static ILibraryServer GetIntegratedLibraryServer()
        {
            var client = DXP.GlobalVars.Client;
            return client != null ? client.GetServerModuleByName("IntegratedLibrary") as ILibraryServer : null;
        }

        private static bool ContainsInvalidPathCharacters(string filePath)
        {
            // Null, empty and whitespace-only paths are not flagged here, so they go on to the
            // extension checks below.
            return !string.IsNullOrWhiteSpace(filePath) && filePath.IndexOfAny(InvalidPathChars) >= 0;
        }

        public static bool IsDbLibrary(string libraryPath)
        {
            try
            {
                if (ContainsInvalidPathCharacters(libraryPath))
                {
                    return false;
                }
                var ext = Path.GetExtension(libraryPath);
                if (string.Equals("SVNDbLib", ext, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
                // Falls back to the document kind the client reports; a null client makes this
                // throw, which the catch turns into false.
                var docKind = DXP.GlobalVars.Client.GetDocumentKindFromDocumentPath(libraryPath);
                return string.Equals(docKind, "DATABASELIB", StringComparison.OrdinalIgnoreCase) || string.Equals(docKind, "SVNDATABASELIB", StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        public static bool IsIntLibrary(string libraryPath)
        {
            try
            {
                if (ContainsInvalidPathCharacters(libraryPath))
                {
                    return false;
                }
                var ext = Path.GetExtension(libraryPath);
                // Path.GetExtension keeps the leading dot, so "Parts.INTLIB" gives ".INTLIB",
                // which matches because the comparison ignores case.
                return string.Equals(ext, ".IntLib", StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }
    }
}
