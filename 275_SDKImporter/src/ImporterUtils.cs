using System.IO;

namespace SDKImporter
{
    /// <summary>
    /// The importers' steps on the host's files: a new document's file made on disk before the
    /// host opens it, documents saved in a format, the project saved; quarter-turn arithmetic.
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
        public static bool SaveProject(RT_Workspace.IProject project, bool IgnoreCompile, bool saveDocuments = false)
        {
            return project.DM_ServerDocument().DoFileSave("PCBPROJECT");
        }

        /// <summary>
        /// The quarter turn of an angle in degrees (any whole turns dropped), e.g. 450 gives 90.
        /// </summary>
        public static TRotationBy90 AngleToRot(int angle)
        {
            return (TRotationBy90)((angle % 360 + 360) % 360 / 90);
        }

        public static int Rotation2Angle(TRotationBy90 rotation)
        {
            return (int)rotation * 90;
        }

        /// <summary>
        /// Both turns together, e.g. 270 and 180 give 90.
        /// </summary>
        public static TRotationBy90 CombineRotations(TRotationBy90 rotation1, TRotationBy90 rotation2)
        {
            return (TRotationBy90)(((int)rotation1 + (int)rotation2) % 4);
        }

        /// <summary>
        /// The first turn less the second, e.g. 90 less 180 gives 270.
        /// </summary>
        public static TRotationBy90 SubtractRotation(TRotationBy90 rotation1, TRotationBy90 rotation2)
        {
            return (TRotationBy90)((((int)rotation1 - (int)rotation2) % 4 + 4) % 4);
        }

        /// <summary>
        /// The host's pads hold a custom shape on each layer (the pad's custom shape kind), so a
        /// pad's own outline can be kept instead of being approximated.
        /// </summary>
        public static bool IsCustomPadShapeSupported()
        {
            return true;
        }

        /// <summary>
        /// A new document of the kind, opened in the host and shown, its file made at the path.
        /// </summary>
        public static IServerDocument CreateDocument(string filePath, string docKind)
        {
            string name = Path.GetFileName(filePath);
            IServerDocument serverDocument = DXP.IClientHelper.OpenNewDocument(GlobalVars.Client, docKind, name, name, false);
            if (serverDocument == null)
                throw new Common.ImporterException(string.Format("Cannot create document of kind {0} from '{1}'.", docKind, name));
            GlobalVars.Client.ShowDocument(serverDocument);
            serverDocument.SetFileName(filePath);
            CreateDocumentFile(filePath);
            return serverDocument;
        }

        /// <summary>
        /// A new board document (the product's board kind) for the board imported from the source
        /// file, beside the other imported documents.
        /// </summary>
        public static IServerDocument CreatePcbDocument(string filePath, string baseFolder, string srcFileName)
        {
            return CreateDocument(filePath, DXP.GlobalVars.ProductInfo?.GetPCBDocumentKind() ?? "PCB");
        }

        /// <summary>
        /// The product runs as the KiCad viewer (its "KiCadViewer" UI feature).
        /// </summary>
        public static bool IsKiCadViewer() => DXP.GlobalVars.ProductInfo?.SupportsUIFeature("KiCadViewer", false) ?? false;

        /// <summary>
        /// The product runs without its user interface.
        /// </summary>
        public static bool InNoGuiMode() => DXP.ProductFeatures.IsNoGUIMode;

        /// <summary>
        /// Records, in the process's trace, a source file whose format version the importer does not
        /// support (an error, or a warning it imports anyway), with the version it supports.
        /// </summary>
        public static void WriteSupportMessage(string fileName, bool isError, int level, string version, string supportedVersion, string message)
        {
            System.Diagnostics.Trace.WriteLine(string.Format("{0} {1}: '{2}' version '{3}' (supported: {4}): {5}",
                isError ? "Error" : "Warning", level, fileName, version, supportedVersion, message));
        }
    }
}
