/*
 * Creates snippet files from a schematic and places snippets or reuse blocks back into one.
 * Placing reads the file into a scratch sheet, copies its objects into a clipboard container
 * centred on the gridded cursor, and then either pastes them directly or pastes them into a new
 * schematic document that a sheet symbol on the target then references. Reuse blocks add vault
 * GUID checks, can copy the block's documents into a per-revision folder of the project with
 * collision-free names, and can build a schematic block or reuse sheet symbol that carries block
 * metadata and parameters. Creating a snippet replicates the selected objects, or the objects of
 * one picked union, into a new sheet and saves it in binary form. The fields
 * createdDocumentFilePath and createdServerDocument pass the newly created document from
 * CreateNewDocumentWithClipboardObjects to the later steps and to CloseCreatedDocument, so calls
 * on one instance must not interleave.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;

using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;
using RT_ClientServerInterface;
using RT_ProductFeatureInterfaces;
using RT_CommonInterfaces;
using System.IO;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.DataHelpers;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.Base.Utils;

using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.ObjectSelector;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Utils;
using PerformanceAnalytics = Melnotro.Dxp.Classes.PerformanceAnalytics;
using Basic;
using rt_basic;
using RT_AnalyticsSch;
using RT_Common;
using RT_InterfaceListAdapter;
using RT_SafeInterfaceList;
using RT_Workspace;
using IRobotManager = SCHInterfaces.IRobotManager;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    /// <summary>
    /// Implements ISnippetManager. Each dependency can be passed to the constructor or set through
    /// its property. Otherwise it is resolved from IoCProvider the first time it is read.
    /// </summary>
    public class SnippetManager: ISnippetManager
    {
        /// <summary>
        /// Read through RobotManager, which resolves it with ResolveOptional. Every use goes
        /// through ?. so that, when no manager is available, the messages are simply not sent.
        /// </summary>
        private IRobotManager robotManager;
        private ISchematicUtils schematicUtils;
        private ISystemFeatures systemFeatures;
        private IWorkspace workspace;
        private IClient client;
        /// <summary>
        /// Path of the schematic document made by the latest CreateNewDocumentWithClipboardObjects
        /// call. It is read when the sheet symbol is built and by CloseCreatedDocument, and it
        /// stays set between public calls until the next creation overwrites it.
        /// </summary>
        private string createdDocumentFilePath;
        /// <summary>
        /// Server document matching createdDocumentFilePath. The createdSheet property and
        /// CloseCreatedDocument both depend on it, so it must come from the most recent creation.
        /// </summary>
        private IServerDocument createdServerDocument;

        /// <summary>
        /// Leaves every dependency null, so each property getter resolves its dependency from the
        /// container on first use.
        /// </summary>
        public SnippetManager()
        {
        }

        /// <summary>
        /// Null arguments are accepted, because each getter falls back to the container whenever
        /// its field is null.
        /// </summary>
        public SnippetManager(IRobotManager robotManager, ISchematicUtils schematicUtils, ISystemFeatures systemFeatures, IWorkspace workspace, IClient client)
        {
            this.robotManager = robotManager;
            this.schematicUtils = schematicUtils;
            this.systemFeatures = systemFeatures;
            this.workspace = workspace;
            this.client = client;
        }

        public IRobotManager RobotManager
        {
            get
            {
                // The ??= pattern caches the resolved instance. If ResolveOptional yields null,
                // the field stays null and resolution is tried again on every later read.
                return robotManager ?? (robotManager = IoCProvider.ResolveOptional<IRobotManager>());
            }
            set
            {
                robotManager = value;
            }
        }

        public ISchematicUtils SchematicUtils
        {
            get
            {
                // Uses Resolve, not ResolveOptional as RobotManager, Workspace and Client do, and
                // callers use the result without a null check.
                return schematicUtils ?? (schematicUtils = IoCProvider.Resolve<ISchematicUtils>());
            }
            set
            {
                schematicUtils = value;
            }
        }

        public ISystemFeatures SystemFeatures
        {
            get
            {
                return systemFeatures ?? (systemFeatures = IoCProvider.Resolve<ISystemFeatures>());
            }
            set
            {
                systemFeatures = value;
            }
        }

        public IWorkspace Workspace
        {
            get
            {
                return workspace ?? (workspace = IoCProvider.ResolveOptional<IWorkspace>());
            }
            set
            {
                workspace = value;
            }
        }

        public IClient Client
        {
            get
            {
                return client ?? (client = IoCProvider.ResolveOptional<IClient>());
            }
            set
            {
                client = value;
            }
        }

        /// <summary>
        /// Returns false if the file is missing, the load fails or the chosen placement fails, and
        /// then no analytics or vault statistic is sent. vaultGuid and itemRevisionGuid are used
        /// only for that statistic.
        /// </summary>
        public bool PlaceSnippet(ISchDocument schDocument, ISCH_GraphicalViewInterface schView, string snippetAddress, string vaultGuid, string itemRevisionGuid, bool asBlock)
        {
            if (!File.Exists(snippetAddress))
            {
                return false;
            }

            // Scratch sheet that belongs to no document. It holds the loaded objects only until
            // they are replicated into the clipboard container.
            var snippetSheet = (ISheet)ObjectsFactory.Instance.CreateObjectById(TObjectId.eSheet);

            if (!LoadSnippetFile(snippetAddress, snippetSheet))
            {
                return false;
            }

            // The using block disposes the clipboard wrapper on every exit, including the early
            // return when placement fails.
            using (var clipboard = new ComWrapper<ISchClipboardWrapper>((ISchClipboardWrapper)SchDataModel.Instance.Helper.Clipboard_Create()))
            {
                // Must run before either placement path, because both paste from the clipboard
                // container filled here.
                AddSnippetObjectsToClipboard(snippetSheet, clipboard.Value, schDocument, schView);

                bool result = asBlock ? PlaceSnippetAsBlock(clipboard.Value, schDocument, schView) : PlaceSnippetAsSnippet(clipboard.Value, schDocument, schView);
                if (!result)
                {
                    return false;
                }

                Analytics.TrackServerScopeFeature("Snippets", "Place.SCH");
                VaultStatisticManager.SendStatistic(vaultGuid, itemRevisionGuid, "Place.SCH");
            }

            return true;
        }

        /// <summary>
        /// Sends message 13 to the robot manager before loading and message 14 after it. The
        /// finally block sends the closing message even when LoadSheetFile throws, so the two
        /// messages always come as a pair.
        /// </summary>
        private bool LoadSnippetFile(string snippetAddress, ISheet snippetSheet)
        {
            RobotManager?.SendMessage(IntPtr.Zero, IntPtr.Zero, 13, IntPtr.Zero);

            bool res;
            try
            {
                res = SaveLoadUtilsBase.LoadSheetFile(snippetSheet, snippetAddress);
                // Runs whether LoadSheetFile returned true or false. Only an exception skips it,
                // and res is still returned afterwards.
                snippetSheet.SetState_xSizeySize();
            }
            finally
            {
                RobotManager?.SendMessage(IntPtr.Zero, IntPtr.Zero, 14, IntPtr.Zero);
            }

            return res;
        }


        /// <summary>
        /// Pastes the clipboard into a brand-new schematic document, builds a sheet symbol in
        /// schDocument that points at that document's path, and places the symbol interactively. If
        /// building or placing the symbol fails, the new document is closed and removed from the
        /// focused project.
        /// </summary>
        private bool PlaceSnippetAsBlock(ISchClipboardWrapper clipboard, ISchDocument schDocument, ISCH_GraphicalViewInterface schView)
        {
            if (!CreateNewDocumentWithClipboardObjects(clipboard, schView))
            {
                return false;
            }

            IDataModelUtils dataModelUtils = SchematicUtils.DataModelUtils();
            // createdDocumentFilePath was set a moment earlier by
            // CreateNewDocumentWithClipboardObjects. This is the link between the new document and
            // the symbol.
            ISchSheetSymbol sheetSymbol = dataModelUtils.CreateSheetSymbolFromDocument(schDocument, this.createdDocumentFilePath);
            if (sheetSymbol == null)
            {
                CloseCreatedDocument();
                return false;
            }

            if (!(schDocument.ServerDocument() is IServerDocument snippetServerDocument))
            {
                return false;
            }

            // Brings the target document back into view after the new document has been created
            // and pasted into, before the symbol is placed on the target.
            this.Client.ShowDocument(snippetServerDocument);

            if (dataModelUtils.PlaceSheetSymbolOnDocument(sheetSymbol, schDocument, true))
            {
                return true;
            }

            CloseCreatedDocument();
            return false;
        }

        /// <summary>
        /// Pastes straight into the target's server document. Of the paste flags, only the
        /// designator-reset option comes from user preferences, and it is read at call time. No
        /// placed-object list is requested, unlike PlaceReuseBlockAsSnippet.
        /// </summary>
        private bool PlaceSnippetAsSnippet(ISchClipboardWrapper clipboard, ISchDocument schDocument,
            ISCH_GraphicalViewInterface schView)
        {
            return clipboard.DoSelectionPaste(
                schDocument.ServerDocument(),
                schView,
                true,
                false,
                true,
                false,
                false,
                false,
                false,
                Preferences.Preferences.Instance.Get_ResetPartsDesignatorsOnPaste(),
                true,
                false,
                null,
                null,
                true);
        }

        /// <summary>
        /// Starts from a fresh sheet that copies the source document's page settings, collects
        /// objects according to mode, and saves replicas of them in binary form. An unrecognised
        /// mode returns false without writing a file. An empty object list still writes a sheet
        /// that has only the copied attributes.
        /// </summary>
        public bool CreateSnippetFile(ISchDocument schDocument, ISCH_GraphicalViewInterface schView, string snippetFilePath, TSnippetCreationMode mode, bool contextSensitive)
        {
            ISheet snippetSheet = (ISheet)ObjectsFactory.Instance.CreateObjectById(TObjectId.eSheet);
            CopyDocumentAttributesToSnippetSheet(schDocument, snippetSheet);

            List<IGraphicalObject> objectsToSave;
            switch (mode)
            {
                case TSnippetCreationMode.eSnippetCreationMode_AllObjects:
                    objectsToSave = GetAllSelectedObjects(schDocument);
                    break;
                case TSnippetCreationMode.eSnippetCreationMode_UnionObjects:
                    // mode is passed along but GetSelectedUnionObjects does not read it.
                    // contextSensitive decides whether the last click position is used or the user
                    // is prompted for one.
                    objectsToSave = GetSelectedUnionObjects(schDocument, schView, mode, contextSensitive);
                    break;
                default:
                    return false;
            }

            if (objectsToSave == null)
            {
                return false;
            }

            // Each object is replicated and the replica is what goes into the snippet sheet, so
            // the document keeps its own objects. A null entry maps to null and is dropped by the
            // type test below.
            foreach (var objectToSave in objectsToSave.Select((IGraphicalObject originalObject) =>
                originalObject?.I_Replicate_ForgetOriginal()))
            {
                if (objectToSave is IGraphicalObject graphicalObject)
                {
                    // Index 0 is what GetSelectedUnionObjects treats as "not part of a union", so
                    // saved snippet objects carry no union membership.
                    // AddSnippetObjectsToClipboard assigns a target-side index when they are
                    // placed again.
                    graphicalObject.SetState_UnionIndex(0);
                    snippetSheet.AddContainedObject(graphicalObject);
                }
            }

            return SaveLoadUtilsBase.SaveSheetFile(snippetSheet, snippetFilePath, TSerializerType.eSerializeBinary);
        }

        /// <summary>
        /// Looks only at first-level objects of the spatial kinds and keeps those whose selection
        /// state is true. The result is never null; with nothing selected it is an empty list.
        /// </summary>
        private List<IGraphicalObject> GetAllSelectedObjects(ISchDocument schDocument)
        {
            TObjectSet spatialObjectSet = new TObjectSet(Rt_Schematic.Consts.SpatialObjectsArray);
            return schDocument.GetObjects<IGraphicalObject>(TLookupDepth.eLookupFirstLevel, spatialObjectSet)
                .Where(obj => obj.GetState_Selection()).ToList();
        }

        /// <summary>
        /// Loops until a hit test finds an object or GetLocation returns false. Only the union of
        /// the first object found is collected. If that object has union index 0, an info message
        /// is shown and the loop still ends, because unionObject is no longer null; the caller then
        /// gets an empty list. The result is never null.
        /// </summary>
        private List<IGraphicalObject> GetSelectedUnionObjects(ISchDocument schDocument, ISCH_GraphicalViewInterface schView, TSnippetCreationMode mode, bool contextSensitive)
        {
            TLocation hitLocation = new TLocation();

            IGraphicalObject unionObject = null;
            // Output list for GetAllObjectsInUnion. It stays empty if no union object is picked.
            SafeInterfaceList unionObjects = new SafeInterfaceList(new List<object>());
            while (unionObject == null &&
                   GetLocation("Choose the union object to create a snippet from", contextSensitive, schView, ref hitLocation))
            {
                unionObject = SchematicUtils
                    .CreateAccessibleObjectsHitTest_Basic(schDocument, hitLocation)
                    .GetObject_AskUserIfAmbiguous();

                if (unionObject != null)
                {
                    if (unionObject.GetState_UnionIndex() != 0)
                    {
                        // Collects every object on the document that shares this union index. For
                        // example, picking a wire whose index is 3 gathers all objects with index
                        // 3.
                        SchematicUtils.UnionManager().GetAllObjectsInUnion(schDocument,
                            unionObject.GetState_UnionIndex(), unionObjects);
                    }
                    else
                    {
                        DXP.Utils.ShowInfo(unionObject.GetState_DescriptionString() + " is not part of a union");
                    }
                }

                // In context-sensitive mode GetLocation always returns the same stored click
                // position. Without this break, a miss would retry that same point forever.
                if (contextSensitive)
                {
                    break;
                }
            }

            List<IGraphicalObject> graphicalObjectsInUnionObjects = new List<IGraphicalObject>();

            // Copies only entries that are IGraphicalObject. Anything else the union manager added
            // is skipped.
            int unionCount = unionObjects.GetCount_ISafeInterfaceList();
            for (int i = 0; i < unionCount; i++)
            {
                if (unionObjects.Get_ISafeInterfaceList(i) is IGraphicalObject unionObjectToAdd)
                {
                    graphicalObjectsInUnionObjects.Add(unionObjectToAdd);
                }
            }

            return graphicalObjectsInUnionObjects;
        }

        /// <summary>
        /// In context-sensitive mode it takes the view's last click position and always returns
        /// true. Otherwise it asks the user to pick a point with the given prompt, and the helper's
        /// result decides whether the caller's loop goes on.
        /// </summary>
        private static bool GetLocation(string message, bool contextSensitive, ISCH_GraphicalViewInterface schView, ref TLocation hitLocation)
        {
            if (contextSensitive)
            {
                hitLocation.X = schView.GetState_CursorClickPositionX();
                hitLocation.Y = schView.GetState_CursorClickPositionY();
                return true;
            }

            return SchDataModel.Instance.Helper.Events_ChooseLocation(schView,
                ref hitLocation, message);
        }

        /// <summary>
        /// Rejects the call unless the block GUID and the schematic snippet GUID each have vault,
        /// item and item-revision parts, and the file exists and loads. The pcbSnippetGUID is not
        /// checked. asBlock and the DesignReuse20 feature then choose one of four paths: reuse
        /// sheet symbol, legacy block in a new document, schematic block, or legacy pasted snippet
        /// with component registration.
        /// </summary>
        public bool PlaceReuseBlock(
            ISheet aSheet,
            ISCH_GraphicalViewInterface schView,
            IFullItemGUID blockGUID,
            IFullItemGUID schSnippetGUID,
            IFullItemGUID pcbSnippetGUID,
            string fullFilePath,
            double startTimeOA,
            bool asBlock,
            string blockDescription,
            string blockName,
            string designItemId,
            string parametersString,
            string documentsString)
        {
            Dictionary<string, string> postCopyDocumentsFileNamesMappings;
            // Turns the serialised parameter string into name/value pairs. These are added to the
            // placed block or symbol only on the DesignReuse20 paths.
            Dictionary<string, string> params_ = ParameterUtils.ParseParametersStateString(parametersString);
            List<string> docs = new List<string>();
            // A null or empty string gives no documents. Otherwise the string is split on '|' and
            // empty segments are kept, so "A.SchDoc||B.SchDoc" yields three entries, one of them
            // empty.
            if (!string.IsNullOrEmpty(documentsString))
            {
                docs = documentsString.Split('|').ToList();
            }

            if (string.IsNullOrEmpty(blockGUID.GetVaultGUID()) || string.IsNullOrEmpty(blockGUID.GetItemGUID()) || string.IsNullOrEmpty(blockGUID.GetItemRevisionGUID()))
            {
                return false;
            }

            if (string.IsNullOrEmpty(schSnippetGUID.GetVaultGUID()) || string.IsNullOrEmpty(schSnippetGUID.GetItemGUID()) || string.IsNullOrEmpty(schSnippetGUID.GetItemRevisionGUID()))
            {
                return false;
            }

            if (!File.Exists(fullFilePath))
            {
                return false;
            }

            // Loaded on every path. The reuse sheet symbol path refers to fullFilePath itself and
            // does not read these objects.
            var sourceSheet = (ISheet)ObjectsFactory.Instance.CreateObjectById(TObjectId.eSheet);
            if (!LoadSnippetFile(fullFilePath, sourceSheet))
            {
                return false;
            }
            bool result;
            if (startTimeOA != 0) // feature is from a newer version and the startTimeOA property is correctly set. For old versions this parameter will default to 0
            {
                // Elapsed milliseconds between the OLE Automation start time and now, with the
                // sign dropped. For example, a start 2.5 seconds ago gives 2500, which is then
                // truncated to int.
                int timeDifference = (int)Math.Abs((DateTime.FromOADate(startTimeOA) - DateTime.Now).TotalMilliseconds);
                PerformanceAnalytics.TrackServerPerformanceScopeFeatureValue("ReuseBlock.Place.SCH", timeDifference);
            }
            if (asBlock)
            {
                if (SystemFeatures.DesignReuse20())
                {
                    // The block file itself is added to the copy list. If it gets renamed,
                    // PlaceReuseBlockAsReuseSheetSymbol can find its new name in the mapping and
                    // point the symbol at the copy.
                    docs.Add(fullFilePath);
                    postCopyDocumentsFileNamesMappings = CopyReuseBlockDocumentsAndCollectFileNamesMappings(aSheet, docs, blockGUID.GetItemRevisionGUID(), blockName);
                    result = PlaceReuseBlockAsReuseSheetSymbol(fullFilePath, aSheet, schView, blockGUID,
                        schSnippetGUID, pcbSnippetGUID, blockDescription, blockName, designItemId,
                        postCopyDocumentsFileNamesMappings, params_);
                    if (result)
                    {
                        Analytics.TrackServerScopeFeature("ReuseBlock", "Place.SCHSheet");
                    }
                }
                else
                {
                    // Legacy block path. The objects go into the clipboard with their source
                    // unique ids recorded, and are then pasted into a new document that a sheet
                    // symbol references.
                    using (var clipboard = new ComWrapper<ISchClipboardWrapper>((ISchClipboardWrapper)SchDataModel.Instance.Helper.Clipboard_Create()))
                    {
                        AddSnippetObjectsToClipboard(sourceSheet, clipboard.Value, aSheet, schView, true);
                        result = PlaceReuseBlockAsBlock(clipboard.Value, aSheet, schView, blockGUID,
                            schSnippetGUID, pcbSnippetGUID);
                    }
                }
            }
            else
            {
                if (SystemFeatures.DesignReuse20())
                {
                    // fullFilePath is not added here. The block's objects are embedded from
                    // sourceSheet, and only the listed extra documents are copied so that sheet
                    // symbols inside the block can be remapped to their copies.
                    postCopyDocumentsFileNamesMappings = CopyReuseBlockDocumentsAndCollectFileNamesMappings(aSheet, docs, blockGUID.GetItemRevisionGUID(), blockName);
                    result = PlaceReuseBlockAsSchematicBlock(sourceSheet, aSheet, schView, blockGUID, schSnippetGUID, pcbSnippetGUID, blockDescription, blockName, designItemId, postCopyDocumentsFileNamesMappings, params_);
                    if (result)
                    {
                        Analytics.TrackServerScopeFeature("ReuseBlock", "Place.SCHBlock");
                    }
                }
                else
                {
                    // Legacy snippet path. The adapter collects the objects the paste creates, so
                    // the components among them can be recorded as reuse-block parts afterwards.
                    RT_SchDataModel.ISchDataModelHelper schDataModelHelper = SchDataModel.Instance.Helper;
                    using (var clipboard = new ComWrapper<ISchClipboardWrapper>((ISchClipboardWrapper)schDataModelHelper.Clipboard_Create()))
                    using (var placedObjectListAdapter = new ComWrapper<RT_InterfaceListAdapter.IInterfaceListAdapter>(schDataModelHelper.CreateInterfaceListAdapter()))
                    {
                        RT_InterfaceListAdapter.IInterfaceListAdapter placedObjectList = placedObjectListAdapter.Value;
                        AddSnippetObjectsToClipboard(sourceSheet, clipboard.Value, aSheet, schView, true);
                        result = PlaceReuseBlockAsSnippet(clipboard.Value, aSheet, schView, placedObjectList);
                        if (result)
                        {
                            RegisterPlacedObjects(aSheet, placedObjectList, blockGUID, schSnippetGUID, pcbSnippetGUID);
                        }
                    }
                }
            }

            if (!result)
            {
                return false;
            }

            // On DesignReuse20 paths the placement-specific analytics were already sent inside the
            // branches, and the legacy block path sends none. The vault statistic below follows
            // every successful placement.
            if (!SystemFeatures.DesignReuse20())
            {
                Analytics.TrackServerScopeFeature("ReuseBlock", "Place.SCH");
            }
            VaultStatisticManager.SendStatistic(blockGUID.GetVaultGUID(), blockGUID.GetItemRevisionGUID(), "Place.SCH");

            return true;
        }

        /// <summary>
        /// Copies each source document into "Managed\ReuseBlocks\&lt;revision GUID&gt;\" next to
        /// the project file. The returned map, keyed by file name with ordinal case-sensitive
        /// comparison, holds entries only for files that had to be renamed. An empty input list or
        /// a free-documents project returns an empty map without creating folders or copying
        /// anything.
        /// </summary>
        private Dictionary<string, string> CopyReuseBlockDocumentsAndCollectFileNamesMappings(ISheet sheet, List<string> srcDocumentsFilePaths, string reuseBlockRevisionGUID, string reuseBlockName)
        {
            Dictionary<string, string> postCopyDocumentsFileNamesMappings = new Dictionary<string, string>(StringComparer.Ordinal);
            if (srcDocumentsFilePaths.Count == 0)
            {
                return postCopyDocumentsFileNamesMappings;
            }

            IProject project = (sheet as Rt_Schematic.ISch_BasicContainer)?.Sch_GetOwnerProject(this.workspace);
            if (project is IFreeDocumentsProject)
            {
                return postCopyDocumentsFileNamesMappings;
            }

            // For example, a project at C:\P\Board.PrjPcb with revision GUID abc gives the folder
            // C:\P\Managed\ReuseBlocks\abc\.
            string reuseBlocksDirPath = Path.Combine(Path.GetDirectoryName(project.DM_ProjectFullPath()),
                "Managed\\ReuseBlocks\\", reuseBlockRevisionGUID + "\\");
            if (!Directory.Exists(reuseBlocksDirPath))
            {
                Directory.CreateDirectory(reuseBlocksDirPath);
            }

            // An unusable block name is cleared, which skips the name-suffix step and goes
            // straight to numeric suffixes.
            if (!PathHelper.IsValidFileName(reuseBlockName))
            {
                reuseBlockName = string.Empty;
            }

            foreach (string srcDocumentFilePath in srcDocumentsFilePaths)
            {
                string postCopyDocumentFileName = string.Empty;

                string srcDocumentFileName = Path.GetFileName(srcDocumentFilePath);
                string newDocumentFilePath = Path.Combine(reuseBlocksDirPath, srcDocumentFileName);
                // check if a project document exists with the same name and location
                IDocument projectDoc = project.DM_GetDocumentFromName(srcDocumentFileName);
                string docExt = Path.GetExtension(srcDocumentFileName);
                // Renaming is needed only when the project already holds a document with this file
                // name at a different location. Path comparison ignores case. If the existing
                // document is the copy at the target path, the name is kept and nothing is mapped.
                if (projectDoc != null && !string.Equals(projectDoc.DM_FullPath(), newDocumentFilePath, StringComparison.OrdinalIgnoreCase))
                {
                    if (!string.IsNullOrEmpty(reuseBlockName))
                    {
                        // For example, "Power.SchDoc" in block "LDO" becomes "Power_LDO.SchDoc".
                        // The lookup is repeated to check whether this new name clashes as well.
                        postCopyDocumentFileName = Path.GetFileNameWithoutExtension(srcDocumentFileName) + "_" + reuseBlockName + docExt;
                        newDocumentFilePath = Path.Combine(reuseBlocksDirPath, postCopyDocumentFileName);
                        projectDoc = project.DM_GetDocumentFromName(postCopyDocumentFileName);
                    }

                    int index = 0;
                    string postCopyBaseFileName = string.IsNullOrEmpty(postCopyDocumentFileName)
                        ? Path.GetFileNameWithoutExtension(srcDocumentFileName)
                        : Path.GetFileNameWithoutExtension(postCopyDocumentFileName);
                    // Appends a counter to the base name until no project document has that name,
                    // or the one found already sits at the target path. For example,
                    // Power_LDO_1.SchDoc, then Power_LDO_2.SchDoc.
                    while (projectDoc != null && !string.Equals(projectDoc.DM_FullPath(), newDocumentFilePath, StringComparison.OrdinalIgnoreCase))
                    {
                        index++;
                        postCopyDocumentFileName = postCopyBaseFileName + "_" + index + docExt;
                        newDocumentFilePath = Path.Combine(reuseBlocksDirPath, postCopyDocumentFileName);
                        projectDoc = project.DM_GetDocumentFromName(postCopyDocumentFileName);
                    }

                    // Two source paths with the same file name that both need renaming make Add
                    // throw ArgumentException for the repeated key.
                    postCopyDocumentsFileNamesMappings.Add(srcDocumentFileName, postCopyDocumentFileName);
                }

                // An existing file at the target is left as it is, so a revision folder that was
                // filled earlier is reused. A new copy is marked read-only.
                if (!File.Exists(newDocumentFilePath))
                {
                    File.Copy(srcDocumentFilePath, newDocumentFilePath, true);
                    File.SetAttributes(newDocumentFilePath, FileAttributes.ReadOnly);
                }
            }

            return postCopyDocumentsFileNamesMappings;
        }

        /// <summary>
        /// Builds a schematic block from the global template in the sheet's unit system, fills its
        /// reuse metadata, embeds cloned source objects with remapped file names, shifts them next
        /// to the block location, sizes the block around them, and places it interactively. It
        /// succeeds only when placement reports eObjectPlacementSuccessfull.
        /// </summary>
        private bool PlaceReuseBlockAsSchematicBlock(ISheet sourceSheet, ISheet sheet, ISCH_GraphicalViewInterface schView,
            IFullItemGUID blockGuid, IFullItemGUID schSnippetGuid, IFullItemGUID pcbSnippetGuid, string blockDescription,
            string blockName, string designItemId, Dictionary<string, string> docsFileNamesMappings,
            Dictionary<string, string> parameters)
        {
            IGraphicalObject placedObject = null;

            ISchSchematicBlock schematicBlock = (ISchSchematicBlock)((IBasicContainer)ObjectsFactory.Instance
                .GetGlobalCopy(TObjectId.eSchematicBlock, sourceSheet.GetState_UnitSystem()))
                .I_Replicate_ForgetOriginal();

            // If the replica does not also implement ISchReuseBlockImplementation, nothing is
            // built or placed.
            if (schematicBlock is not ISchReuseBlockImplementation reuseBlock)
            {
                return false;
            }

            schematicBlock.SetState_DesignItemId(designItemId);
            SetReuseBlockImplementation(reuseBlock, blockName, blockDescription, blockGuid, schSnippetGuid, pcbSnippetGuid, docsFileNamesMappings);

            List<IBasicContainer> allObjectsFromSourceSheet = GetAllObjectsFromDocument(sourceSheet, docsFileNamesMappings);
            TCoordRect sourceSheetBoundingRect = CalculateItemsBoundingRect(allObjectsFromSourceSheet);

            int mouseGridSize = sheet.GetState_VisibleGridSize();
            TLocation reuseBlockLocation = schematicBlock.GetState_Location();
            // Moves the contents so their bottom-left lies one grid step above and right of the
            // block location. For example, with the location at (0,0), bounds left 1200 and bottom
            // 800, and grid 100, the offsets are xOffset = -1100 and yOffset = -700.
            int xOffset = reuseBlockLocation.X - sourceSheetBoundingRect.Left + mouseGridSize;
            int yOffset = reuseBlockLocation.Y - sourceSheetBoundingRect.Bottom + mouseGridSize;
            bool movingRequired = xOffset != 0 || yOffset != 0;

            foreach (IBasicContainer childContainer in allObjectsFromSourceSheet)
            {
                if (movingRequired && childContainer is IGraphicalObject unrotateGraphicalObject)
                {
                    unrotateGraphicalObject.MoveByXY(xOffset, yOffset);
                }

                // Each embedded object is flagged as part of a schematic block, and designator
                // owners have their designators reset before they are added.
                childContainer.SetState_IsSchematicBlockObject(true);

                if (childContainer is IDesignatorOwner designatorOwner)
                {
                    designatorOwner.ResetDesignator();
                }

                schematicBlock.AddContainedObject(childContainer);
            }

            foreach (KeyValuePair<string, string> parameter in parameters)
            {
                // Every parameter is added to the block as a string, and its name is also recorded
                // as a server parameter on the reuse implementation.
                schematicBlock.AddParameter(TParameterType.eParameterType_String, parameter.Key, parameter.Value);
                reuseBlock.AddServerParameterName(parameter.Key);
            }

            // The far corner is the location plus two grid steps plus the content width and
            // height. With width 3000 and grid 100, X = 0 + 200 + 3000 = 3200, so content spanning
            // 100 to 3100 keeps one grid step of margin on each side.
            reuseBlockLocation.X = reuseBlockLocation.X + mouseGridSize * 2 + Math.Abs(sourceSheetBoundingRect.Right - sourceSheetBoundingRect.Left);
            reuseBlockLocation.Y = reuseBlockLocation.Y + mouseGridSize * 2 + Math.Abs(sourceSheetBoundingRect.Bottom - sourceSheetBoundingRect.Top);
            schematicBlock.SetState_Corner(reuseBlockLocation);

            // Runs after the names, GUIDs, mappings and parameters are set on the block.
            reuseBlock.CalculateAndSetNewReuseBlockName();
            schematicBlock.ResetDesignatorPosition();

            return schView.ObjectEditor().PlaceObject(TObjectId.eSchematicBlock, null, false,
                TPlacementMode.TPlacementMode_Normal, sheet, schView, ref placedObject, schematicBlock, 0d) ==
                   TPlacementResult.eObjectPlacementSuccessfull;
        }

        /// <summary>
        /// Replicates the sheet's first-level spatial objects, excluding templates and sheets, into
        /// the clipboard container. Each graphical copy gets the target document's current highest
        /// union index. For reuse blocks, each copy also records the unique id of its source
        /// object. Finally the container's location is set to the centre of its bounds and the
        /// container is moved to the gridded cursor.
        /// </summary>
        private void AddSnippetObjectsToClipboard(ISheet snippetSheet, ISchClipboardWrapper clipboard, ISchDocument targetDocument, ISCH_GraphicalViewInterface schView, bool isReuseBlock = false)
        {
            TLocation mouseLocation = new TLocation();

            TObjectSet objSetNoTitleBlockNoSheet = SchDataConsts.SpatialObjectSet.CreateExcept(new TObjectSet(TObjectId.eTemplate,
                TObjectId.eSheet));
            IEnumerable<IBasicContainer> objectsToAdd = snippetSheet.GetObjects<IBasicContainer>(TLookupDepth.eLookupFirstLevel, objSetNoTitleBlockNoSheet);

            // Read once before the loop, so every copied object receives the same index value.
            int highestUnionIndex = SchematicUtils.UnionManager().GetHighestUnionIndexOnDocument(targetDocument);

            foreach (IBasicContainer objToAdd in objectsToAdd)
            {
                IBasicContainer copiedObject = objToAdd.I_Replicate_ForgetOriginal();
                if (copiedObject is IGraphicalObject copiedObjectToAdd)
                {
                    copiedObjectToAdd.SetState_UnionIndex(highestUnionIndex);
                }

                if (isReuseBlock)
                {
                    copiedObject.SetState_UniqueIdInReuseBlock(objToAdd.GetState_UniqueId());
                }
                clipboard.GetClipboardContainer().AddContainedObject(copiedObject);
            }

            Basic.TCoordRect clipboardBoundingRect = new BrPainting(clipboard.GetClipboardContainer()).Calculate();
            // Integer midpoint of the clipboard bounds, truncated. For example, left 0, right
            // 2001, bottom 0 and top 1000 give (1000, 500).
            mouseLocation.X = (clipboardBoundingRect.Right + clipboardBoundingRect.Left) / 2;
            mouseLocation.Y = (clipboardBoundingRect.Top + clipboardBoundingRect.Bottom) / 2;
            clipboard.GetClipboardContainer().SetState_Location(mouseLocation);

            TLocation griddedCursor = schView.GetState_GriddedCursor();
            clipboard.GetClipboardContainer().MoveToXY(griddedCursor.X, griddedCursor.Y);
        }

        /// <summary>
        /// Same paste as PlaceSnippetAsSnippet except for two arguments: placedObjectList is passed
        /// so the caller learns which objects were created, and the last flag is false.
        /// </summary>
        private bool PlaceReuseBlockAsSnippet(ISchClipboardWrapper clipboard, ISheet sheet, ISCH_GraphicalViewInterface schView, RT_InterfaceListAdapter.IInterfaceListAdapter placedObjectList)
        {
            return clipboard.DoSelectionPaste(
                                sheet.ServerDocument(),
                                schView,
                                true,
                                false,
                                true,
                                false,
                                false,
                                false,
                                false,
                                Preferences.Preferences.Instance.Get_ResetPartsDesignatorsOnPaste(),
                                true,
                                false,
                                null,
                                placedObjectList,
                                false);
        }

        /// <summary>
        /// Clones every first-level spatial object except templates and sheets, and records each
        /// source unique id on its clone. When a mapping exists, sheet symbols among the clones are
        /// pointed at the renamed copies of the documents they reference.
        /// </summary>
        private List<IBasicContainer> GetAllObjectsFromDocument(ISchDocument schDocument, Dictionary<string, string> docsFileNamesMappings)
        {
            List<IBasicContainer> objects = new List<IBasicContainer>();
            TObjectSet objSetNoTitleBlockNoSheet = SchDataConsts.SpatialObjectSet.CreateExcept(new TObjectSet(TObjectId.eTemplate,
                TObjectId.eSheet));

            foreach (IBasicContainer basicContainer in schDocument.GetObjects<IBasicContainer>(TLookupDepth.eLookupFirstLevel, objSetNoTitleBlockNoSheet))
            {
                IBasicContainer clonedBasicContainer = basicContainer.I_Replicate_ForgetOriginal();
                clonedBasicContainer.SetState_UniqueIdInReuseBlock(basicContainer.GetState_UniqueId());
                //must also do mapping for embedded documents file names => get each sheet symbol from the clone and change the filenames
                if (docsFileNamesMappings.Count != 0)
                {
                    if (clonedBasicContainer is ISchSheetSymbol sheetSymbol)
                    {
                        ISheetFileName sheetFileName = sheetSymbol.GetState_SheetFileName();
                        string fileName = sheetFileName.GetState_Text();
                        // Exact file-name match. For example, "Power.SchDoc" is replaced by
                        // "Power_LDO.SchDoc".
                        if (docsFileNamesMappings.TryGetValue(fileName, out string postCopyDocFileName))
                        {
                            sheetFileName.SetState_Text(postCopyDocFileName);
                        }
                        else if (string.IsNullOrEmpty(Path.GetExtension(fileName)) && // check if this is the case when sheet file name does not have file extension, then by appending '.SchDoc' we may match postCopyDocFileName
                                 docsFileNamesMappings.TryGetValue(fileName + ".SchDoc", out postCopyDocFileName))
                        {
                            // The symbol keeps its extension-less style. "Power" is matched
                            // through "Power.SchDoc" and rewritten as "Power_LDO".
                            sheetFileName.SetState_Text(Path.GetFileNameWithoutExtension(postCopyDocFileName));
                        }
                    }
                }

                objects.Add(clonedBasicContainer);
            }

            return objects;
        }

        /// <summary>
        /// Starts from the CDefaultMaxMinRect sentinel and encloses the full bounding rectangle of
        /// each graphical object, skipping rectangles that equal the sentinel. If nothing
        /// contributes, it falls back to 0,0 to 1000000,1000000, so the later offsets and corner
        /// sizes still get finite numbers.
        /// </summary>
        private Basic.TCoordRect CalculateItemsBoundingRect(List<IBasicContainer> items)
        {
            Basic.TCoordRect coordRect = GeometryUtils.CDefaultMaxMinRect;
            foreach (IBasicContainer basicContainer in items)
            {
                if (basicContainer is ISch_GraphicalObject graphicalObject)
                {
                    Basic.TCoordRect tempCoordRect = graphicalObject.BoundingRectangle_Full();
                    if (!GeometryUtils.RectangleEqualRectangle(tempCoordRect, GeometryUtils.CDefaultMaxMinRect))
                    {
                        coordRect = GeometryUtils.EnclosingRectangle(tempCoordRect, coordRect);
                    }
                }
            }

            if (GeometryUtils.RectangleEqualRectangle(coordRect, GeometryUtils.CDefaultMaxMinRect))
            {
                coordRect.Left = 0;
                coordRect.Bottom = 0;
                coordRect.Right = 1000000;
                coordRect.Top = 1000000;
            }

            return coordRect;
        }

        /// <summary>
        /// Creates a new "SCH" document in the workspace and pastes the clipboard into its sheet,
        /// optionally collecting the placed objects. The first paste flag is false here, while both
        /// direct-paste paths pass true. If the paste fails, the new document is closed and removed
        /// again.
        /// </summary>
        private bool CreateNewDocumentWithClipboardObjects(ISchClipboardWrapper clipboard, ISCH_GraphicalViewInterface schView,
            RT_InterfaceListAdapter.IInterfaceListAdapter placedObjectList = null)
        {
            // Both fields are overwritten on every call, even when creation fails, so they always
            // describe the latest attempt.
            this.createdDocumentFilePath = this.Workspace?.DM_CreateNewDocument("SCH");
            this.createdServerDocument = this.Client?.GetDocumentByPath(this.createdDocumentFilePath);

            if (this.createdServerDocument == null)
            {
                DXP.Utils.ShowError("Failed to create Schematic Sheet");
                return false;
            }

            // When the document exists but is not a schematic sheet, the method returns false
            // without showing an error.
            if (!(this.createdServerDocument is ISCH_DocumentInterface schCreatedDocument) ||
                !(schCreatedDocument.GetIData() is ISheet createdSheet))
            {
                return false;
            }

            if (!clipboard.DoSelectionPaste(
                createdSheet.ServerDocument(),
                schView,
                false,
                false,
                true,
                false,
                false,
                false,
                false,
                Preferences.Preferences.Instance.Get_ResetPartsDesignatorsOnPaste(),
                true, 
                false,
                null,
                placedObjectList,
                true))
            {
                CloseCreatedDocument();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Acts on the fields set by the latest creation. It closes that document in the client and
        /// removes its path from the workspace's focused project.
        /// </summary>
        private void CloseCreatedDocument()
        {
            this.Client?.CloseDocument(this.createdServerDocument);
            this.Workspace?.DM_FocusedProject().DM_RemoveSourceDocument(this.createdDocumentFilePath);
        }

        /// <summary>
        /// Valid only after CreateNewDocumentWithClipboardObjects has succeeded. With a null or
        /// non-schematic server document, the casts or the GetIData call throw.
        /// </summary>
        ISheet createdSheet
        {
            get
            {
                return (ISheet)((ISCH_DocumentInterface)this.createdServerDocument).GetIData();
            }
        }

        /// <summary>
        /// Pastes into a new document while collecting the placed objects, records their components
        /// as reuse-block parts of that new sheet, and places a sheet symbol for it on the target
        /// sheet. It then selects everything on the new sheet, aligns it to the grid and clears the
        /// selection.
        /// </summary>
        private bool PlaceReuseBlockAsBlock(ISchClipboardWrapper clipboard, ISheet sheet, ISCH_GraphicalViewInterface schView,
            RT_CommonInterfaces.IFullItemGUID blockGUID, RT_CommonInterfaces.IFullItemGUID schSnippetGUID, RT_CommonInterfaces.IFullItemGUID pcbSnippetGUID)
        {
            using (var placedObjectListAdapter = new ComWrapper<RT_InterfaceListAdapter.IInterfaceListAdapter>(SchDataModel.Instance.Helper.CreateInterfaceListAdapter()))
            {
                var placedObjectList = placedObjectListAdapter.Value;

                if (!CreateNewDocumentWithClipboardObjects(clipboard, schView, placedObjectList))
                {
                    return false;
                }

                // Registration targets createdSheet, the document that actually holds the pasted
                // components, not the sheet that receives the symbol.
                RegisterPlacedObjects(createdSheet, placedObjectList, blockGUID, schSnippetGUID, pcbSnippetGUID);

                IDataModelUtils dataModelUtils = SchematicUtils.DataModelUtils();
                ISchSheetSymbol sheetSymbol = dataModelUtils.CreateSheetSymbolFromDocument(sheet, this.createdDocumentFilePath);

                if (sheetSymbol == null)
                {
                    CloseCreatedDocument();
                    return false;
                }

                this.Client?.ShowDocument(sheet.ServerDocument() as IServerDocument);

                if (!dataModelUtils.PlaceSheetSymbolOnDocument(sheetSymbol, sheet, true))
                {
                    CloseCreatedDocument();
                    return false;
                }

                IAnalyticsSch analytics = IoCProvider.Resolve<IAnalyticsSch>();
                ISchDataModelHelper schDataModelHelper = SchDataModel.Instance.Helper;
                IServerModule serverModule = createdSheet.ServerDocumentBasic().GetServerModule();
                ObjectSelector.ObjectSelector selector = new ObjectSelector.ObjectSelector(createdSheet.ServerDocument().GetIData(), schView, analytics, SchematicUtils, serverModule,
                    schDataModelHelper, true);
                selector.SelectAll();
                ((ISCHDocumentCommands)createdSheet.ServerDocument())?.AlignObjects(schView, new System.Text.StringBuilder("Action=Grid"));
                selector.DeSelectAll(true);
                return true;
            }
        }

        /// <summary>
        /// Builds a plain sheet symbol for the block file and copies its state onto a reuse sheet
        /// symbol template. If the block file was copied under a new name, the symbol's file name
        /// is switched to that name. The symbol then gets its reuse metadata, parameters and
        /// computed name before interactive placement.
        /// </summary>
        private bool PlaceReuseBlockAsReuseSheetSymbol(
            string sheetFileName,
            ISheet sheet,
            ISCH_GraphicalViewInterface schView,
            RT_CommonInterfaces.IFullItemGUID blockGUID,
            RT_CommonInterfaces.IFullItemGUID schSnippetGUID,
            RT_CommonInterfaces.IFullItemGUID pcbSnippetGUID,
            string blockDescription,
            string blockName,
            string designItemId,
            Dictionary<string, string> docsFileNamesMappings,
            Dictionary<string, string> parameters)
        {
            IDataModelUtils dataModelUtils = SchematicUtils.DataModelUtils();
            ISchSheetSymbol sheetSymbol = dataModelUtils.CreateSheetSymbolFromDocument(sheet, sheetFileName);

            if (sheetSymbol == null)
            {
                return false;
            }

            ISchReuseSheetSymbol reuseSheetSymbol = (ISchReuseSheetSymbol)ObjectsFactory.Instance
                .GetGlobalCopy(TObjectId.eReuseSheetSymbol, sheet.GetState_UnitSystem());

            sheetSymbol.I_CopyTo_KeepOriginal(reuseSheetSymbol);

            if (reuseSheetSymbol is not ISchReuseBlockImplementation reuseBlock)
            {
                return false;
            }

            // The lookup uses only the file name. For example, a fullFilePath ending in
            // Block.SchDoc that was mapped to Block_LDO.SchDoc makes the symbol reference
            // Block_LDO.SchDoc.
            if (docsFileNamesMappings.Count != 0 && docsFileNamesMappings.TryGetValue(Path.GetFileName(sheetFileName), out string postCopySheetFileName))
            {
                reuseSheetSymbol.GetState_SheetFileName().SetState_Text(postCopySheetFileName);
            }

            reuseSheetSymbol.SetState_DesignItemId(designItemId);
            SetReuseBlockImplementation(reuseBlock, blockName, blockDescription, blockGUID, schSnippetGUID, pcbSnippetGUID, docsFileNamesMappings);

            foreach (KeyValuePair<string, string> parameter in parameters)
            {
                reuseSheetSymbol.AddParameter(TParameterType.eParameterType_String, parameter.Key, parameter.Value);
                reuseBlock.AddServerParameterName(parameter.Key);
            }

            reuseBlock.CalculateAndSetNewReuseBlockName();

            return dataModelUtils.PlaceSheetSymbolOnDocument(reuseSheetSymbol, sheet, true);
        }

        /// <summary>
        /// Sends message 2 before and message 3 after the registration. The finally block sends the
        /// closing message even on the early return for a null list. All components from one call
        /// share a single new GUID as their reuse-block instance id.
        /// </summary>
        private void RegisterPlacedObjects(ISheet aSheet, RT_InterfaceListAdapter.IInterfaceListAdapter objectList, RT_CommonInterfaces.IFullItemGUID blockGUID,
            RT_CommonInterfaces.IFullItemGUID schSnippetGUID, RT_CommonInterfaces.IFullItemGUID pcbSnippetGUID)
        {
            RobotManager?.SendMessage(aSheet, IntPtr.Zero, 2, IntPtr.Zero);
            try
            {
                if (objectList == null)
                {
                    return;
                }
                string uniqueReuseBlockId = Guid.NewGuid().ToString();

                int objectListCount = objectList.GetCount();
                for (int i = 0; i < objectListCount; i++)
                {
                    // Only components that have both a unique id and a source unique id are
                    // recorded. Objects pasted without isReuseBlock lack the second id and are
                    // skipped.
                    if (objectList.Get(i) is ISchComponent componentToAdd &&
                        !string.IsNullOrEmpty(componentToAdd.GetState_UniqueId()) &&
                        !string.IsNullOrEmpty(componentToAdd.GetState_UniqueIdInReuseBlock()))
                    {
                        aSheet.AddReuseBlockPartInfo(uniqueReuseBlockId, blockGUID, schSnippetGUID, pcbSnippetGUID,
                            componentToAdd.GetState_UniqueId(), componentToAdd.GetState_UniqueIdInReuseBlock());
                    }
                }
            }
            finally
            {
                RobotManager?.SendMessage(aSheet, IntPtr.Zero, 3, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Copies page, grid, border, zone, template and unit settings so the snippet sheet matches
        /// its source document. The area colour is always set to the fixed value 16777215, whatever
        /// the source uses.
        /// </summary>
        private void CopyDocumentAttributesToSnippetSheet(ISchDocument originalDocument, ISheet snippetSheet)
        {
            // Copy document attributes from the original document into the snippet sheet
            snippetSheet.SetState_DocumentBorderStyle(originalDocument.GetState_DocumentBorderStyle());
            snippetSheet.SetState_CustomSheetStyle(originalDocument.GetState_CustomSheetStyle());
            snippetSheet.SetState_SheetStyle(originalDocument.GetState_SheetStyle());
            snippetSheet.SetState_WorkspaceOrientation(originalDocument.GetState_WorkspaceOrientation());
            snippetSheet.SetState_TitleBlockOn(originalDocument.GetState_TitleBlockOn());
            snippetSheet.SetState_SheetNumberSpaceSize(originalDocument.GetState_SheetNumberSpaceSize());
            snippetSheet.SetState_BorderOn(originalDocument.GetState_BorderOn());
            snippetSheet.SetState_ReferenceZonesOn(originalDocument.GetState_ReferenceZonesOn());
            snippetSheet.SetState_UseCustomSheet(originalDocument.GetState_UseCustomSheet());
            snippetSheet.SetState_CustomX(originalDocument.GetState_CustomX());
            snippetSheet.SetState_CustomY(originalDocument.GetState_CustomY());
            snippetSheet.SetState_CustomXZones(originalDocument.GetState_CustomXZones());
            snippetSheet.SetState_CustomYZones(originalDocument.GetState_CustomYZones());
            snippetSheet.SetState_CustomMarginWidth(originalDocument.GetState_CustomMarginWidth());
            snippetSheet.SetState_SnapGridOn(originalDocument.GetState_SnapGridOn());
            snippetSheet.SetState_SnapGridSize(originalDocument.GetState_SnapGridSize());
            snippetSheet.SetState_ShowTemplateGraphics(originalDocument.GetState_ShowTemplateGraphics());
            snippetSheet.SetState_TemplateFileName(originalDocument.GetState_TemplateFileName());
            snippetSheet.SetState_VisibleGridOn(originalDocument.GetState_VisibleGridOn());
            snippetSheet.SetState_VisibleGridSize(originalDocument.GetState_VisibleGridSize());
            snippetSheet.SetState_HotSpotGridOn(originalDocument.GetState_HotspotGridOn());
            snippetSheet.SetState_HotSpotGridSize(originalDocument.GetState_HotspotGridSize());
            snippetSheet.SetState_SheetSizeX(originalDocument.GetState_SheetSizeX());
            snippetSheet.SetState_SheetSizeY(originalDocument.GetState_SheetSizeY());
            snippetSheet.SetState_SheetZonesX(originalDocument.GetState_SheetZonesX());
            snippetSheet.SetState_SheetZonesY(originalDocument.GetState_SheetZonesY());
            snippetSheet.SetState_SheetMarginWidth(originalDocument.GetState_SheetMarginWidth());
            snippetSheet.SetState_Unit(originalDocument.GetState_Unit());
            snippetSheet.SetState_AreaColor(16777215);
        }

        /// <summary>
        /// Stores blockName as both the block name and the server name, and stores the vault, item
        /// and revision GUID parts for the block, schematic snippet and PCB snippet. It then adds
        /// every file-name mapping, so renamed document copies stay known to the placed object.
        /// </summary>
        private void SetReuseBlockImplementation(ISchReuseBlockImplementation reuseBlockImplementation, string blockName,
            string blockDescription, RT_CommonInterfaces.IFullItemGUID blockGUID, RT_CommonInterfaces.IFullItemGUID schSnippetGUID,
            RT_CommonInterfaces.IFullItemGUID pcbSnippetGUID, Dictionary<string, string> docsFileNamesMappings)
        {
            reuseBlockImplementation.SetState_BlockName(blockName);
            reuseBlockImplementation.SetState_BlockServerName(blockName);
            reuseBlockImplementation.SetState_BlockDescription(blockDescription);
            reuseBlockImplementation.SetState_BlockItemGUID(blockGUID.GetItemGUID());
            reuseBlockImplementation.SetState_BlockItemRevisionGUID(blockGUID.GetItemRevisionGUID());
            reuseBlockImplementation.SetState_BlockVaultGUID(blockGUID.GetVaultGUID());

            reuseBlockImplementation.SetState_SchSnippetItemGUID(schSnippetGUID.GetItemGUID());
            reuseBlockImplementation.SetState_SchSnippetItemRevisionGUID(schSnippetGUID.GetItemRevisionGUID());
            reuseBlockImplementation.SetState_SchSnippetVaultGUID(schSnippetGUID.GetVaultGUID());

            reuseBlockImplementation.SetState_PcbSnippetItemGUID(pcbSnippetGUID.GetItemGUID());
            reuseBlockImplementation.SetState_PcbSnippetItemRevisionGUID(pcbSnippetGUID.GetItemRevisionGUID());
            reuseBlockImplementation.SetState_PcbSnippetVaultGUID(pcbSnippetGUID.GetVaultGUID());

            foreach (KeyValuePair<string, string> fileNameMapping in docsFileNamesMappings)
            {
                reuseBlockImplementation.AddDocumentFileNameMapping(fileNameMapping.Key, fileNameMapping.Value);
            }
        }
    }
}
