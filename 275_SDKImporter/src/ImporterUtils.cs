using System.IO;

namespace SDKImporter
{
    /// <summary>
    /// The importers' steps on the host's files: a new document's file made on disk before the
    /// host opens it, documents saved in a format, the project saved.
    /// </summary>
    static class ImporterUtils
    {
        /// <summary>
        /// An empty file (and its folder) where none is yet; an existing file is kept.
        /// </summary>
        public static void CreateDocumentFile(string fileName)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            if (!File.Exists(fileName))
                File.WriteAllText(fileName, "");
        }

        /// <summary>
        /// Saves the document in the given format. No compile follows the save here, whether or
        /// not it is asked to be ignored.
        /// </summary>
        public static bool SaveDocument(IServerDocument document, bool IgnoreCompile, string FileFormat)
        {
            return document.DoFileSave(FileFormat);
        }

        /// <summary>
        /// Saves the project's own document (its file, with the documents added to it).
        /// </summary>
        public static bool SaveProject(RT_Workspace.IProject project, bool IgnoreCompile, bool saveDocuments)
        {
            return project.DM_ServerDocument().DoFileSave("PCBPROJECT");
        }
    }
}
