/*
 * Reads simulation model text for display, either from a local library or from a server-side file.
 * Whenever nothing can be read, or the text is empty, a fixed "not available" message is returned
 * instead. For integrated libraries, the first SIM model of the design item is located through the
 * integrated library manager and read through the simulation support server. A server file is not
 * read directly; its directory tree is searched for any file with a known model extension.
 */
using System;
using System.IO;
using System.Linq;
using RT_IntegratedLibrary;
using RT_Library;

namespace Melnotro.Edp.Search.Common.X2.SimModelSupport
{
    public class SimModelFile
    {
        private const string IntLibExtension = ".IntLib";
        private const string ModelTypeSim = "SIM";

        private const string NotAvailableModelText = "Model text is not available";
        /// <summary>
        /// Extensions are matched as case-insensitive suffixes of the full file path.
        /// </summary>
        private static readonly string[] SimModelExtensions = { ".ckt", ".mdl", ".lib" };

        public static string ReadLocalSimModelContent(string libraryPath, string designItemId)
        {
            string modelText = string.Empty;
            string LibraryPath = libraryPath;
            string LibraryRef = designItemId;
            string ModelName = string.Empty;
            string simModelPath = string.Empty;
            // The manager is loaded even for non-IntLib paths, where it is not used.
            IIntegratedLibraryManager ilManager = EDP.Utils.LoadIntegratedLibraryManager();
            // The extension comparison ignores case, so ".intlib" also takes the integrated
            // library branch. Any other extension is read as a plain model file.
            if (!string.Equals(Path.GetExtension(LibraryPath), IntLibExtension, StringComparison.CurrentCultureIgnoreCase))
            {
                // Simple model library without database table
                simModelPath = LibraryPath;
                if (File.Exists(simModelPath))
                {
                    modelText = File.ReadAllText(simModelPath);
                }
            }
            else if (ilManager != null)
            {
                // When the item has several SIM models, only the one at index 0 is used.
                if (ilManager.ModelCount(LibraryRef, LibraryPath, ModelTypeSim) > 0)
                {
                    TLibIdentifierKind libIdKind = TLibIdentifierKind.eLibIdentifierKind_FullPath;
                    ModelName = ilManager.ModelName(LibraryRef, LibraryPath, ModelTypeSim, 0);
                    simModelPath = ilManager.FindModelLibraryPath(libIdKind, LibraryPath, LibraryRef, ModelName, ModelTypeSim);
                    // Existence is checked through the host's virtual file system rather than
                    // File.Exists, and the text is read through the simulation support server.
                    if (VfsImports.FileExists(simModelPath))
                    {
                        modelText = SimSupport.GetModelFileText(simModelPath);
                    }
                }
            }
            // A missing file, an empty file and an unavailable server all produce the same
            // placeholder text.
            if (!string.IsNullOrEmpty(modelText))
            {
                return modelText;
            }
            return NotAvailableModelText;
        }


        public static string ReadServerSimModelContent(string filePath)
        {
            string modelText = string.Empty;
            if (File.Exists(filePath))
            {
                string fileDirectory = Path.GetDirectoryName(filePath);
                if (!string.IsNullOrEmpty(fileDirectory))
                {
                    // The whole directory tree under the file's folder is searched. The first file
                    // with a model extension, in enumeration order, is read; it need not be
                    // filePath itself.
                    var simulationFilename = Directory
                        .EnumerateFiles(path: fileDirectory, "*.*", searchOption: SearchOption.AllDirectories)
                        .FirstOrDefault(fn => SimModelExtensions.Any(ext => fn.EndsWith(ext, StringComparison.OrdinalIgnoreCase)));
                    if (!string.IsNullOrEmpty(simulationFilename))
                    {
                        modelText = File.ReadAllText(simulationFilename);
                    }
                }
            }
            if (!string.IsNullOrEmpty(modelText))
            {
                return modelText;
            }
            return NotAvailableModelText;
        }
    }
}
