using System;
using System.Collections.Generic;
using System.IO;
using CSharpPlugin.Operations;
using CSharpPlugin.Parts.Matings;
using CSharpPlugin.PCBLoad;
using CSharpPlugin.PCBLoad.Serialization;
using DXP;
using RT_MBA;
using RT_MBA.DataModel;
using RT_MBA.Notifications;
using RT_MBA.ViewConfiguration;
using RT_MBA2.SDK;
using SharpDX;

namespace CSharpPlugin
{
    /// <summary>
    /// A multi-board assembly document (kind MultiBoardAssembly): its data model (parts, mates,
    /// tree, settings), what it keeps of itself (DocumentData), the parts a preview shows beside
    /// it, and its file, loaded into its view instance and saved as DataModelSerializer writes it.
    /// Paths of the parts it holds are kept relative to its folder. Written from its callers.
    /// </summary>
    public class Document : ServerDocument, IMBA_ServerDocument, IMBA2_SDK_Document
    {
        private readonly MBA2DocumentDataModel dataModel = new MBA2DocumentDataModel();
        private readonly Dictionary<string, IMBA_PartDataModel> previewParts = new Dictionary<string, IMBA_PartDataModel>();
        private int compilationLocks;

        public Document(DocumentViewInstance documentViewInstance, string kind, string fileName)
            : base(documentViewInstance.ServerModule, kind, fileName)
        {
            DocumentViewInstance = documentViewInstance;
        }

        public DocumentViewInstance DocumentViewInstance { get; }

        public DocumentData DocumentData { get; } = new DocumentData();

        /// <summary>
        /// Whether the document's unique id came from its file (else it is a new one).
        /// </summary>
        public bool HasUniqueIdLoadedFromFile { get; set; }

        public MBA2DocumentDataModel GetState_DataModel() => dataModel;

        IMBA_DocumentDataModel IMBA_ServerDocument.GetState_DataModel() => dataModel;

        public PartDesignData FindPart(int internalUID) => dataModel.GetSuperAssembly(internalUID);

        public MatingPair FindMate(int mateID) => dataModel.GetMates().FindMate(mateID);

        public Matrix GetPartPlacement(int internalUID) => FindPart(internalUID).Transform;

        /// <summary>
        /// The transforms of the document's parts, by part id.
        /// </summary>
        public PlacementsCollection GetPartsPlacements()
        {
            var placements = new PlacementsCollection(PlacementsCollection.TransformsOwners.Parts);
            foreach (var part in dataModel.GetSuperAssembliesList())
            {
                var partData = (PartDesignData)part;
                placements.Placements.Add(partData.InternalUID, partData.Transform);
            }
            return placements;
        }

        public void FullResetVisibility() => dataModel.FullResetVisibility();

        public IMBA_ArrayList GetSuperAssemblies_ForPreview() => new MBA2ArrayList(previewParts.Values);

        public void AddSuperAssembly_ForPreview(string dataModelUniqueId, IMBA_PartDataModel part)
        {
            previewParts[dataModelUniqueId] = part;
        }

        /// <summary>
        /// Where the 3D viewer shows a mate side's glyph.
        /// </summary>
        public GlyphPosition GetGlyphPosition(MatingItem item) =>
            DocumentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_GetGlyphPosition, 0, 0, item.ToStr()))?.GlyphPosition;

        /// <summary>
        /// A path as the document keeps it: relative to the document's folder where it lies below
        /// it or beside it, else as it is.
        /// </summary>
        public string GetRelativePath(string path)
        {
            var folder = GetFolder();
            if (string.IsNullOrEmpty(folder) || string.IsNullOrEmpty(path) || !Path.IsPathRooted(path))
            {
                return path;
            }
            var folderUri = new Uri(folder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? folder : folder + Path.DirectorySeparatorChar);
            var pathUri = new Uri(path);
            if (folderUri.Scheme != pathUri.Scheme)
            {
                return path;
            }
            return Uri.UnescapeDataString(folderUri.MakeRelativeUri(pathUri).ToString()).Replace('/', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// A path the document keeps, made absolute against the document's folder.
        /// </summary>
        public string GetAbsolutePath(string path)
        {
            var folder = GetFolder();
            if (string.IsNullOrEmpty(path) || Path.IsPathRooted(path) || string.IsNullOrEmpty(folder))
            {
                return path;
            }
            return Path.GetFullPath(Path.Combine(folder, path));
        }

        /// <summary>
        /// Has the workspace compile the document (a while after the change, one at a time), unless
        /// compilation is locked.
        /// </summary>
        public void CompileDocument()
        {
            if (compilationLocks == 0)
            {
                DocumentViewInstance.ServerModule.DocumentCompiler.Execute(GetFileName());
            }
        }

        public void BeginCompilationLock() => compilationLocks++;

        public void EndCompilationLock() => compilationLocks--;

        public string GetState_UniqueID() => DocumentData.UniqueID;

        public void SetState_UniqueID(string argValue) => DocumentData.UniqueID = argValue;

        public string GetState_DocumentID() => DocumentData.DocumentID;

        public bool HasUniqueIDLoadedFromFile() => HasUniqueIdLoadedFromFile;

        public void ToggleMeasurementSystem() => DocumentViewInstance.ToggleUnits();

        public IMBA_PartDataModel LoadStepModel(string argPath, bool argPlace) =>
            DocumentViewInstance.AddPartDesignDataFromSTEP(argPath, argPlace, out var stepData) ? stepData : null;

        public IMBA_PartDataModel LoadPCBModel(string argPath) =>
            throw new NotSupportedException("A board is added to an assembly from its project's data model.");

        public IMBA_ViewConfiguration GetState_ViewConfiguration() => DocumentViewInstance.ViewConfig;

        public IMBA_NotificationPublisher GetState_NotificationPublisher() => DocumentViewInstance;

        /// <summary>
        /// Loads the file into the document's view (an empty or new file loads nothing).
        /// </summary>
        protected override bool FileLoad()
        {
            var fileName = GetFileName();
            if (!File.Exists(fileName) || new FileInfo(fileName).Length == 0)
            {
                return true;
            }
            return DocumentViewInstance.LoadDocumentFromFile(fileName, out _, out _, false) != null;
        }

        protected override bool FileSave(string kind)
        {
            DataModelSerializer.Serialize(this, dataModel, GetFileName());
            return true;
        }

        /// <summary>
        /// The document's data model as the SDK sees it.
        /// </summary>
        public IMBA2_SDK_DataModel GetDataModel() => SDK.SdkHelper.GetAdapter<SDK.SdkDataModelAdapter>(this, dataModel);

        /// <summary>
        /// Removes a part of the assembly (and its mates), as deleting it in the view does.
        /// </summary>
        public void RemovePart(IMBA2_SDK_Part argPart)
        {
            var deletedParts = new List<KeyValuePair<string, PartDesignData>>();
            var deletedMates = new List<MatingPair>();
            var deletedNodes = new List<Tuple<DocumentTreeNode, DocumentTreeNode>>();
            DocumentViewInstance.DeleteModule(((SDK.SdkPartAdapter)argPart).Part.GetECOProperties().GetSourceUniqueID(), ref deletedParts, ref deletedMates, ref deletedNodes);
        }

        /// <summary>
        /// Places a part by its transform (the SDK's rows and columns as the part's matrix).
        /// </summary>
        public void SetPartTransformByPartId(int argPartId, TMBAMat4 argTransform)
        {
            var placements = new PlacementsCollection(PlacementsCollection.TransformsOwners.Parts);
            placements.Placements.Add(argPartId, new Matrix(
                (float)argTransform.M00, (float)argTransform.M01, (float)argTransform.M02, (float)argTransform.M03,
                (float)argTransform.M10, (float)argTransform.M11, (float)argTransform.M12, (float)argTransform.M13,
                (float)argTransform.M20, (float)argTransform.M21, (float)argTransform.M22, (float)argTransform.M23,
                (float)argTransform.M30, (float)argTransform.M31, (float)argTransform.M32, (float)argTransform.M33));
            DocumentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_ApplyTransform, 0, 0, placements.AsString()));
        }

        private string GetFolder()
        {
            var fileName = GetFileName();
            return string.IsNullOrEmpty(fileName) ? null : Path.GetDirectoryName(Path.GetFullPath(fileName));
        }
    }
}
