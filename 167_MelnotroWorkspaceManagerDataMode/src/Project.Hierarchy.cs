/*
 * Builds the compiled hierarchy of a project and keeps its document membership in step. On the
 * compile side, it picks the top-level document and links sheet entries and component or part pins
 * to the ports of child sheets. It also marks nets shared by repeated child sheets, merges
 * physical sheets into DocumentFlattened, groups repeated channels into channel classes, numbers
 * sheets, and applies annotation designators. On the membership side, it adds and removes
 * documents, creates the matching document subclass for a path, and keeps a schematic's sibling
 * .Harness file joined to or detached from the project with it. Every add or remove is broadcast
 * through GlobalVars.Client. The rest lists project files for version control, folds their VCS
 * statuses into one set, and rebuilds owned-project and document-structure data from Structure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RT_ClientServerInterface;
using RT_VCSFileNames;
using RT_VcsInterfaces;
using DXP;
using RT_Pobject;
using RT_System;
using WS_System;
using WS_EDB;
using RT_Workspace;
using RT_Database;
using Melnotro.WorkspaceManager.DataModel;
using Rt_Schematic;
using RT_Classes;
using RT_IntegratedPackage;
using Melnotro.WorkspaceManager.Core;
using DXP.IPC;
using WS_BasicDeclarations;
using WS_VCSLib_Client;
using EDMS_UtilitiesInterfaces;
using DXP.IO;

namespace Melnotro.WorkspaceManager.DataModel
{
    partial class Project : Connective, IVaultFileless, INotificationHandler
    {
        #region Private and protected methods

        /// <summary>
        /// Reports device sheets whose file name appears under more than one full path.
        /// aAllDeviceSheets holds file names as strings and full paths in Objects. The scan expects
        /// equal names to sit next to each other, as they do in a sorted list. For example,
        /// "Amp.SchDoc" listed with C:\A\Amp.SchDoc and C:\B\Amp.SchDoc, where the project uses the
        /// C:\A copy, yields one violation naming C:\B as the other sheet.
        /// </summary>
        private void CreateViolationsForAmbiguousDeviceSheets(TStringList aAllDeviceSheets)
        {
            List<AmbiguousDeviceSheet> ambiguousDeviceSheets = new List<AmbiguousDeviceSheet>();
            int lIndex = 0;
            // lIndex is reused across iterations only as Find's output, so each lookup starts
            // fresh.
            for (int i = 0, localCount = LogicalDocuments.DeviceSheetCount; i < localCount; i++)
            {
                string deviceSheetPath = LogicalDocuments.DeviceSheets(i).FileName;
                if (aAllDeviceSheets.Find(deviceSheetPath, ref lIndex))
                {
                    AmbiguousDeviceSheet ambiguousDeviceSheet = new AmbiguousDeviceSheet(deviceSheetPath, LogicalDocuments.DeviceSheets(i));
                    // Walks forward from the found entry over every neighbouring entry with the
                    // same name, so each duplicate path is considered once.
                    while ((lIndex < aAllDeviceSheets.Count) && StringUtils.SameText(aAllDeviceSheets.Strings[lIndex], deviceSheetPath))
                    {
                        AddToAmbiguousDeviceSheetIfNecessary(lIndex, aAllDeviceSheets, ambiguousDeviceSheet);
                        lIndex++;
                    }

                    // Entries that only repeat the chosen sheet's own path leave OtherDeviceSheets
                    // empty, and such a sheet is not reported.
                    if (ambiguousDeviceSheet.OtherDeviceSheets.Count > 0)
                    {
                        GatherRelatedSheetSymbols(ambiguousDeviceSheet);

                        ambiguousDeviceSheets.Add(ambiguousDeviceSheet);
                    }
                    else
                    {
                        ambiguousDeviceSheet = null;
                    }
                }
            }

            // Violations are raised only after the scan, so each one already carries its full set
            // of other paths and related sheet symbols.
            for (int i = 0, localCount = ambiguousDeviceSheets.Count; i < localCount; i++)
            {
                AmbiguousDeviceSheet ambiguousDeviceSheet = ambiguousDeviceSheets[i];
                CreateViolations.CreateViolation_AmbiguousDeviceSheet(ambiguousDeviceSheet.ChosenDeviceSheet, ambiguousDeviceSheet);
            }

            ambiguousDeviceSheets = null;
        }

        /// <summary>
        /// Chooses TopLevelLogicalDocument from the candidates found by
        /// FindPotentialTopLevelDocuments. If there are none, it stays null and no structure item
        /// or violation is produced.
        /// </summary>
        protected virtual void SetupTopLevelDocument()
        {
            TopLevelLogicalDocument = null;

            ConnectiveList candidates = new ConnectiveList(null, DocumentUtils.CompareDocuments, 0, 10, 50);
            FindPotentialTopLevelDocuments(candidates);
            if (candidates.Count > 0)
            {
                TopLevelLogicalDocument = (SourceDocument)candidates[0];
                // A later candidate replaces the current pick only with strictly more child
                // documents, so ties keep the earlier one. For example, child counts 2, 5, 5
                // select the second candidate.
                for (int i = 1, localCount = candidates.Count; i < localCount; i++)
                {
                    SourceDocument doc = (SourceDocument)candidates[i];
                    if (doc.ChildDocuments.Count > TopLevelLogicalDocument.ChildDocuments.Count)
                        TopLevelLogicalDocument = doc;
                }

                // The "TopLevelDocument" item written here is the one UpdateDocumentStructure
                // looks up later. Each logical document's own structure items are appended without
                // removing existing ones.
                if (Structure.BuildStructure)
                {
                    Structure.AddItem("TopLevelDocument").AddParameter("FileName", TopLevelLogicalDocument.FileName);
                    LogicalDocuments.ForEach(item =>
                    {
                        if (item is SourceDocument doc)
                            AddStructureFromDocument(doc, false);
                    });
                }

                // Several roots are reported only in hierarchical flatten mode; in other modes
                // they are accepted silently.
                if (Melnotro.WorkspaceManager.Core.WMBasicUtils.FlattenModeIsHierarchical(GetFlattenMode()) && candidates.Count > 1)
                    CreateViolations.CreateViolation_MultipleTopLevelDocuments(TopLevelLogicalDocument, candidates);
            }
        }

        /// <summary>
        /// Copies annotation designator records onto every part of every physical document.
        /// </summary>
        protected void SetPhysicalDesignatorFromAnnotationFile()
        {
            // parts is filled first, in physical-document order, and records is handed over empty.
            // The loop below then reads records[i] for parts[i], so it relies on
            // MatchDesignatorRecordToParts producing exactly one entry, possibly null, per part in
            // the same order.
            List<RT_Workspace.IPart> parts = new List<RT_Workspace.IPart>();
            List<DesignatorRecord> records = new List<DesignatorRecord>();

            RT_Workspace.IProject dmProject = ProjectAdapter();

            for (int i = 0, localCount = dmProject.DM_PhysicalDocumentCount(); i < localCount; i++)
            {
                RT_Workspace.IDocument dmDocument = dmProject.DM_PhysicalDocuments(i);

                for (int j = 0, localCount1 = dmDocument.DM_PartCount(); j < localCount1; j++)
                    parts.Add(dmDocument.DM_Parts(j));
            }
            
            AnnotationManager.MatchDesignatorRecordToParts(parts, records);
            
            for (int i = 0, localCount = parts.Count; i < localCount; i++)
            {
                RT_Workspace.IPart dmPart = parts[i];
                DesignatorRecord designatorRecord = records[i];

                // A part with no record is marked as having none and as unlocked. Its calculated
                // designator is only overwritten when the record supplies a non-empty physical
                // designator.
                DMObjectHelper.SetHasDesignatorRecord(dmPart, designatorRecord != null);
                DMObjectHelper.SetDesignatorLocked(dmPart, (designatorRecord != null) && designatorRecord.PhysicalDesignatorLocked);
                if (designatorRecord != null && !string.IsNullOrEmpty(designatorRecord.PhysicalDesignator))
                    DMObjectHelper.SetCalculatedDesignator(dmPart, designatorRecord.PhysicalDesignator);
            }

            records = null;
            parts = null;
        }

        /// <summary>
        /// Sets CrossSheetGroup to sheetSymbol on every net of the symbol's child sheets, so nets
        /// on repeated sheets under one symbol share a group. Symbols with fewer than two child
        /// sheets are left alone, since there is nothing to group.
        /// </summary>
        protected void BuildCrossSheetLinksForSheetSymbol(SheetSymbol sheetSymbol)
        {
            if (sheetSymbol == null)
                return;
            if (sheetSymbol.ChildSheets.Count < 2)
                return;
            for (int i = 0, localCount = sheetSymbol.ChildSheets.Count; i < localCount; i++)
            {
                SourceDocument childDoc = (SourceDocument)sheetSymbol.ChildSheets[i];
            
                for (int j = 0, localCount1 = childDoc.Nets.Count; j < localCount1; j++)
                {
                    Net net = (Net)childDoc.Nets[j];
                    if (net != null)
                        net.CrossSheetGroup = sheetSymbol;
                }
            }
        }

        /// <summary>
        /// Pairs each sheet entry of sheetSymbol with the ports on every child sheet whose Id
        /// matches under StringUtils.SameText, linking both ways through LinkName. sheetSymbol must
        /// not be null here.
        /// </summary>
        protected void BuildInterSheetLinksForSheetSymbol(SheetSymbol sheetSymbol)
        {
            for (int i = 0, localCount = sheetSymbol.ChildSheets.Count; i < localCount; i++)
            {
                SourceDocument childDoc = (SourceDocument)sheetSymbol.ChildSheets[i];
            
                for (int j = 0, localCount1 = sheetSymbol.SheetEntrys.Count; j < localCount1; j++)
                {
                    SheetEntry sheetEntry = (SheetEntry)sheetSymbol.SheetEntrys[j];
                    if (sheetEntry != null)
                    {
                        // Each port is compared with each entry, so if several entries share an
                        // Id, a port ends up linked to the last of them.
                        for (int k = 0, localCount2 = childDoc.Ports.Count; k < localCount2; k++)
                        {
                            Port port = (Port)childDoc.Ports[k];
                            if ((port != null) && StringUtils.SameText(port.GetState_Id(), sheetEntry.GetState_Id()))
                            {
                                port.LinkName = sheetEntry;
                                sheetEntry.LinkName = port;
                            }
                        }
                    }
                }
                // Removed sheet entries go through the same matching, so ports still get a link to
                // an entry that has been removed from the symbol.
                for (int j = 0, localCount1 = sheetSymbol.RemovedSheetEntries.Count; j < localCount1; j++)
                {
                    SheetEntry sheetEntry = (SheetEntry)sheetSymbol.RemovedSheetEntries[j];
                    if (sheetEntry != null)
                    {
                        for (int k = 0, localCount2 = childDoc.Ports.Count; k < localCount2; k++)
                        {
                            Port port = (Port)childDoc.Ports[k];
                            if ((port != null) && StringUtils.SameText(port.GetState_Id(), sheetEntry.GetState_Id()))
                            {
                                port.LinkName = sheetEntry;
                                sheetEntry.LinkName = port;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Links pins of a component that owns a child project sheet to that sheet's ports with the
        /// same Id. Pins whose full net name is "?" are skipped and keep no link. Components
        /// without a child sheet are untouched.
        /// </summary>
        protected void BuildInterSheetLinksForComponent(FullComponent component)
        {
            if (component.ChildProjectSheet != null)
            {
                for (int i = 0, localCount = component.PinArray.Count; i < localCount; i++)
                {
                    Pin pin = (Pin)component.PinArray[i];
                    if ((pin != null) && !StringUtils.SameText(pin.GetState_FullNetName(), "?"))
                    {
                        for (int j = 0, localCount1 = ((SourceDocument)component.ChildProjectSheet).Ports.Count; j < localCount1; j++)
                        {
                            Port port = (Port)((SourceDocument)component.ChildProjectSheet).Ports[j];
                            if ((port != null) && StringUtils.SameText(port.GetState_Id(), pin.GetState_Id()))
                            {
                                port.LinkName = pin;
                                pin.LinkName = port;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pin-to-port linking as BuildInterSheetLinksForComponent, applied to a Part and its
        /// ChildProjectSheet.
        /// </summary>
        protected void BuildInterSheetLinksForPart(Part part)
        {
            if (part.ChildProjectSheet != null)
            {
                for (int i = 0, localCount = part.PinArray.Count; i < localCount; i++)
                {
                    Pin pin = (Pin)part.PinArray[i];
                    if ((pin != null) && !StringUtils.SameText(pin.GetState_FullNetName(), "?"))
                    {
                        for (int j = 0, localCount1 = ((SourceDocument)part.ChildProjectSheet).Ports.Count; j < localCount1; j++)
                        {
                            Port port = (Port)((SourceDocument)part.ChildProjectSheet).Ports[j];
                            if ((port != null) && StringUtils.SameText(port.GetState_Id(), pin.GetState_Id()))
                            {
                                port.LinkName = pin;
                                pin.LinkName = port;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the contents of every physical sheet into DocumentFlattened, then adds
        /// aDocument's parameters when aDocument is given.
        /// </summary>
        private void ImportContentsOfAllSheetsIntoFlattenedHierarchy(SourceDocument aDocument, ConnectiveList aPhysicalDocumentList)
        {
            // The import is bracketed by BeginBulkUpdate and EndBulkUpdate. The finally block
            // ensures EndBulkUpdate runs even if an import throws, so the flattened document is
            // not left in bulk-update state.
            DocumentFlattened.BeginBulkUpdate();
            try
            {
                aPhysicalDocumentList.ForEach(item =>
                {
                    if (item is SourceDocument doc)
                    {
                        // Reports each sheet to the compiler status before importing it, giving
                        // progress per document.
                        CompilerStatus().ShowDocument(doc.FileName);
                        DocumentFlattened.ImportContentsFromAnotherSourceDocument(doc);
                    }
                });

                if (aDocument != null)
                    DocumentFlattened.Parameters.ImportContentsFromAnotherList(aDocument.Parameters);
            }
            finally 
            {
                DocumentFlattened.EndBulkUpdate();
            }
        }

        /// <summary>
        /// Creates one ChannelClass for each logical document used by more than one physical
        /// document. Each class takes the logical file name without extension as its id. For
        /// example, Amp.SchDoc placed three times gives class "Amp" with three members.
        /// </summary>
        protected void BuildChannelClassObjects()
        {
            LogicalDocuments.ForEach(item =>
            {
                if (!(item is SourceDocument logicalDocument))
                    return;

                if (logicalDocument.PhysicalDocumentCount > 1)
                {
                    ChannelClass channelClass = new ChannelClass(DocumentFlattened);
                    channelClass.ClassId = Path.GetFileNameWithoutExtension(logicalDocument.FileName);
                    DocumentFlattened.ChannelClasses.Add(channelClass);

                    // All physical documents are scanned for each repeated logical document. Only
                    // those whose LogicalDocument is that same object by reference become members.
                    PhysicalDocuments.ForEach(physicalItem =>
                    {
                        if (!(physicalItem is SourceDocument phyDocument))
                            return;

                        if (ReferenceEquals(phyDocument.LogicalDocument, logicalDocument))
                        {
                            string roomName = phyDocument.PhysicalRoomName;
                            // A physical document without a room name is keyed by its own file
                            // name without extension.
                            if (string.IsNullOrEmpty(roomName))
                                roomName = Path.GetFileNameWithoutExtension(phyDocument.FileName);
                            channelClass.AddMember(roomName, phyDocument);
                        }
                    });
                }
            });
        }

        /// <summary>
        /// Numbers logical documents and physical documents in two separate passes, each starting
        /// at 0.
        /// </summary>
        public void SetSheetIndicesForNetItems()
        {
            bool doingPhysical = false;
            int sheetIndex = 0;

            // The local function captures doingPhysical and sheetIndex, so changing them between
            // passes switches mode and restarts numbering. AssignIndicesToConnectives gets
            // sheetIndex by reference and may advance it, and the index then moves one further per
            // document. If the callee leaves it unchanged, three documents get 0, 1 and 2.
            void AssignSheetIndices(object item)
            {
                if (item is SourceDocument sourceDocument)
                {
                    sourceDocument.AssignIndicesToConnectives(doingPhysical, ref sheetIndex);
                    ++sheetIndex;
                }
            }

            LogicalDocuments.ForEach(AssignSheetIndices);

            doingPhysical = true;
            sheetIndex = 0;
            PhysicalDocuments.ForEach(AssignSheetIndices);
        }

        #endregion

        #region Public properties
        /// <summary>
        /// Creates the variant manager on first access and then returns that cached instance.
        /// </summary>
        public IVariantManager VariantManager => GetOrCreateVariantManager();
        #endregion 

        #region Private methods

        /// <summary>
        /// The manager comes from the IWorkspaceManagerFactory resolved through IoCProvider and is
        /// kept in FVariantManager. Later calls skip the factory while the field is non-null.
        /// </summary>
        private IVariantManager GetOrCreateVariantManager()
        {
            if (FVariantManager == null)
            {
                IWorkspaceManagerFactory workspaceManagerFactory = IoCProvider.Resolve<IWorkspaceManagerFactory>();
                FVariantManager = workspaceManagerFactory.CreateVariantManager(ProjectAdapter());
            }

            return FVariantManager;
        }
        #endregion

        /// <summary>
        /// Creates the SourceDocument subclass that matches the workspace object id derived from
        /// path, and stamps it with documentMode. The document is constructed only; it is not added
        /// to any project list.
        /// </summary>
        public SourceDocument CreateDocumentFromPath(string path, WS_BasicDeclarations.TDocumentMode documentMode)
        {
            TWorkspaceObjectId compiledDocObjectId;

            // Only source-document mode passes the mode into the id lookup; every other mode
            // resolves the id from the path alone.
            if (documentMode == WS_BasicDeclarations.TDocumentMode.eDocumentMode_SourceDocument)
                compiledDocObjectId = BasicUtils.GetObjectIdFromFullPath(path, documentMode);
            else
                compiledDocObjectId = BasicUtils.GetObjectIdFromFullPath(path);

            SourceDocument sourceDoc;

            switch (compiledDocObjectId)
            {
                case TWorkspaceObjectId.eIdDocumentEDIF:
                    sourceDoc = new DocumentEDIF(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentCylelorNetlist:
                    sourceDoc = new DocumentCylelorNetlist(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentPCADNetlist:
                    sourceDoc = new DocumentPCADNetlist(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentPCB:
                    sourceDoc = new DocumentPCB(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentSCH:
                    sourceDoc = new DocumentSCH(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentDraftsman:
                    sourceDoc = new DocumentDraftsman(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentSCHLIB:
                    sourceDoc = new DocumentSCHLIB(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentPCBLIB:
                    sourceDoc = new DocumentPCBLIB(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentConstraints:
                    sourceDoc = new DocumentConstraints(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentAdvSimModel:
                    sourceDoc = new DocumentAdvSimModel(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentAdvSimSubCircuit:
                    sourceDoc = new DocumentAdvSimSubckt(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentPCadPcb:
                    sourceDoc = new DocumentPCAD(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentPCadLib:
                    sourceDoc = new DocumentPCADLib(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentIntegratedLib:
                    sourceDoc = new DocumentIntLib(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentWave:
                    sourceDoc = new DocumentWave(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentLogicAnalyser:
                    sourceDoc = new DocumentLogicAnalyser(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentHarnessDefinitions:
                    sourceDoc = new DocumentHarnessDefinitions(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentBOM:
                    sourceDoc = new DocumentBOM(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentVirtualBOM:
                    sourceDoc = new DocumentVirtualBOM(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentSystemDesign:
                    sourceDoc = new DocumentSystemDesign_Diagram(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentMBA:
                    sourceDoc = new DocumentSystemDesign_MBA(this, path);
                    break;
                case TWorkspaceObjectId.eIdCamJob:
                    sourceDoc = new DocumentPcbLayerStack(this, path);
                    break;
                // Three ids share DocumentConstraintManager, and the id is passed on so the
                // instance knows which kind it represents.
                case TWorkspaceObjectId.eIdDocumentConstraintManager:
                    sourceDoc = new DocumentConstraintManager(this, path, TWorkspaceObjectId.eIdDocumentConstraintManager);
                    break;
                case TWorkspaceObjectId.eIdDocumentConstraintManagerSCH:
                    sourceDoc = new DocumentConstraintManager(this, path, TWorkspaceObjectId.eIdDocumentConstraintManagerSCH);
                    break;
                case TWorkspaceObjectId.eIdComponentClass:
                    sourceDoc = new DocumentConstraintManager(this, path, TWorkspaceObjectId.eIdComponentClass);
                    break;
                case TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram:
                    sourceDoc = new DocumentHarnessWiringDiagram(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentHarnessLayoutDrawing:
                    sourceDoc = new DocumentHarnessLayoutDrawing(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentHarnessLibrary:
                    sourceDoc = new DocumentHarnessLibrary(this, path);
                    break;
                case TWorkspaceObjectId.eIdDocumentElectronicsSystemDesign:
                    sourceDoc = new DocumentElectronicsSystemDesign(this, path);
                    break;
                case TWorkspaceObjectId.eIdSchConstraintsData:
                    sourceDoc = new DocumentSchConstraintData(this, path);
                    break;
                // An id with no dedicated case, including unrecognised extensions, still yields a
                // DocumentGeneric rather than null.
                default:
                    sourceDoc = new DocumentGeneric(this, path);
                    break;
            }

            if (sourceDoc != null)
                sourceDoc.DocumentMode = documentMode;

            return sourceDoc;
        }
   
        /// <summary>
        /// Rebuilds OwnedProjects from the project structure and notifies the workspace when the
        /// set changed. The notification is sent only if updateProjectsPanel is true.
        /// </summary>
        public void UpdateOwnedProjects(bool updateProjectsPanel)
        {
            string oldValue = OwnedProjects.CommaText;
            OwnedProjects.Clear();
            bool changed = false;

            UpdateOwnedProjectsFromProjectStructure(updateProjectsPanel, ref changed);

            // Sorting before comparing makes the check order-insensitive. For example, an old
            // "A,B" and a rebuilt "B,A" become equal, so changed stays false unless
            // UpdateOwnedProject set it.
            OwnedProjects.Sort();
            changed |= (!StringUtils.SameText(OwnedProjects.CommaText, oldValue));
            if (changed)
            {
                if (updateProjectsPanel)
                    BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.WorkspaceUpdated, BasicUtils.TheWorkspace);
            }
        }

        /// <summary>
        /// Clears fDocumentStructure and rebuilds it only when Structure holds the
        /// "TopLevelDocument" item written by SetupTopLevelDocument. Otherwise the field stays
        /// null.
        /// </summary>
        public void UpdateDocumentStructure()
        {
            fDocumentStructure = null;

            StructureItem structureItem = Structure.GetItemByType("TopLevelDocument");
            if (structureItem != null)
            {
                // A sorted, case-insensitive list that ignores duplicates is handed to the import,
                // so each document name is recorded at most once there.
                TStringList documentList = new TStringList();
                documentList.CaseSensitive = false;
                documentList.Duplicates = DXP.Types.TDuplicates.dupIgnore;
                documentList.Sorted = true;
                fDocumentStructure = new DocumentStructure(structureItem.ParameterValueByName("FileName"), ProjectFullPath(), structureItem.ParameterValueByName("SheetNumber"));
                fDocumentStructure.ImportFromProjectStructure(Structure, documentList);
            }
        }

        /// <summary>
        /// Removes aDocument and then any .Harness sibling of a schematic. The return value
        /// reflects only whether aDocument itself was removed.
        /// </summary>
        public bool RemoveDocumentAndAssociatedHarnessFile(SourceDocument aDocument, bool aRemoveFromRemoteStorage = true)
        {
            bool result = RemoveDocument(aDocument, aRemoveFromRemoteStorage);
            RemoveHarnessDefinitionFileIfNecessary(aDocument);
            return result;
        }

        /// <summary>
        /// For a schematic, adds the file with the same path and a .Harness extension when it
        /// exists on disk. For example, C:\P\Main.SchDoc brings in C:\P\Main.Harness.
        /// </summary>
        private void AddHarnessDefinitionFileIfNecessary(SourceDocument aDocument)
        {
            if (!StringUtils.SameText(aDocument.DocumentKind(), "SCH"))
                return;

            string harnessFilePath = Path.ChangeExtension(aDocument.FullPath, ".Harness");
            if (!File.Exists(harnessFilePath))
                return;

            // AddSourceDocument returns early if the harness is already in the project. Because
            // the harness is not of kind "SCH", the chain through AddAsLogicalDocument back to
            // here stops after one level.
            AddSourceDocument(harnessFilePath);
        }

        /// <summary>
        /// Device-sheet variant: the harness is created directly and added to the device sheets
        /// instead of the project's own logical documents. It is skipped when already present.
        /// </summary>
        private void AddHarnessDefinitionFileIfNecessary_DeviceSheet(SourceDocument aDocument)
        {
            if (!StringUtils.SameText(aDocument.DocumentKind(), "SCH"))
                return;

            string harnessFilePath = Path.ChangeExtension(aDocument.FullPath, ".Harness");
            if (!File.Exists(harnessFilePath))
                return;

            if (GetDocumentFromPath(harnessFilePath) != null)
                return;

            SourceDocument harnessDefinitionDocument = CreateDocumentFromPath(harnessFilePath, WS_BasicDeclarations.TDocumentMode.eDocumentMode_Unknown);
            if (harnessDefinitionDocument != null)
            {
                // Project is assigned after the document joins the device sheets, so it is linked
                // to this project only once it is listed.
                LogicalDocuments.AddDeviceSheet(harnessDefinitionDocument);
                harnessDefinitionDocument.Project = this;
            }
            else
                Utils.ShowError("Unrecognized Document Type", string.Empty);
        }

        /// <summary>
        /// Recomputes fVCSAllStatuses as the union of the background statuses of every project
        /// file. The set stays empty when there is no VCS manager or FVCSProject is not an
        /// IVcsProject.
        /// </summary>
        private void UpdateVCSStatuses()
        {
            fVCSAllStatuses = default(TVCSStatusSet);
            IVcsManager vcsManager = null;
            IVcsProject vcsProject;

            if (EDP.RtVcsUtils.GetVCSManager(ref vcsManager) && ((vcsProject = FVCSProject as IVcsProject) == null ? false : true))
            {
                // Both flags are false, so every listed path is queried, including files that do
                // not exist on disk.
                IVcsFileNames vcsFileNames = GetProjectFileList(false, false);
                for (int i = 0, localInt = vcsFileNames.GetCount() - 1; i <= localInt; i++)
                {
                    TVCSStatusSet statuses = vcsManager.BackgroundGetStatus(vcsProject, vcsFileNames.GetItems(i));
                    // This walks every status value from vcsNone to eVcsStatus_Ignored inclusive,
                    // so it depends on that enum order.
                    for (TVCSStatus vcsStatus = TVCSStatus.vcsNone; vcsStatus <= TVCSStatus.eVcsStatus_Ignored; vcsStatus++)
                    {
                        if (statuses.ContainsValue(vcsStatus))
                            fVCSAllStatuses.Set(vcsStatus);
                    }
                }
            }
        }

        /// <summary>
        /// Adds document as a logical document, then its .Harness sibling for schematics. Harness
        /// documents are refused outright unless this project's kind is in SignalHarnessProjectSet.
        /// </summary>
        public void AddLogicalDocumentWithAssociatedHarnessFile(SourceDocument document)
        {
            if (StringUtils.SameText(document.DocumentKind(), "HARNESS") && !BasicDeclarations.SignalHarnessProjectSet.Contains(this.ObjectKind))
                return;

            // Documents missing in storage go to a separate list instead of the regular project
            // documents.
            if (!document.IsMissingInStorage)
            {
                LogicalDocuments.AddProjectDocument(document);
            }
            else
            {
                LogicalDocuments.AddNotValidInStorageDocument(document);
            }

            document.Project = this;

            AddHarnessDefinitionFileIfNecessary(document);

            // Tell the client that a document is added/removed to check for changes.
            IServerDocument documentFromClient = GlobalVars.Client.GetDocumentByPath(document.FullPath);
            if (documentFromClient != null)
            {
                // The broadcast is sent only when the client already has a server document for
                // this path.
                DocumentNotification notification = new DocumentNotification(RT_ClientServerInterface.Consts.cDocumentAddedToProject, documentFromClient, document.FullPath, Adapter);
                GlobalVars.Client.BroadcastNotification(notification);
            }
        }

        public void FreeAndClearHarnessDefinitionsByTheirOwner(Connective aOwnerDocument)
        {
            fHarnessDefinitions.FreeAndClearHarnessDefinitionsByTheirOwner(aOwnerDocument);
        }

        /// <summary>
        /// Adds a file by path, doing nothing if the project already has it. SetModified and the
        /// broadcast follow only when AddAsLogicalDocument accepts the file; a CAM job or a refused
        /// harness leaves the project unchanged.
        /// </summary>
        public void AddSourceDocument(string fileName)
        {
            if (GetDocumentFromPath(fileName) != null)
                return;

            if (AddAsLogicalDocument(fileName) != null)
            {
                SetModified();
                GlobalVars.Client.BroadcastNotification(new DocumentNotification(RT_ClientServerInterface.Consts.cDocumentExistingAddedToProject, ServerDocument(), fileName, Adapter));
            }
        }

        /// <summary>
        /// Writes an added or removed message naming only the harness file's name, without its
        /// folder, through ShowMessage.
        /// </summary>
        public void NotifyUserHarnessDocumentAddedRemoved(string aHarnessFileName, bool aAdded = true)
        {
            string message = string.Empty;
            string fileName = Path.GetFileName(aHarnessFileName);
            if (aAdded)
                message = "Harness definition " + fileName + " has been added to the project.";
            else
                message = "Harness definition " + fileName + " has been removed from the project.";

            ShowMessage(true, "[Warning]", message, "Project", fileName, 72, false, "", "", "", "");
        }

        /// <summary>
        /// Returns the Managed\Sheets folder under the project folder with a trailing separator.
        /// For example, C:\Proj gives C:\Proj\Managed\Sheets\.
        /// </summary>
        public string GetManagedSheetsPath()
        {
            return Path.Combine(FullPathProjectFolder(), "Managed\\Sheets\\");
        }

        #region Protected methods

        /// <summary>
        /// The entry's Objects slot holds a full path as a string. It is recorded as another sheet
        /// only when it differs from the chosen device sheet's own FullPath.
        /// </summary>
        private void AddToAmbiguousDeviceSheetIfNecessary(int anIndex, TStringList aAllDeviceSheets, AmbiguousDeviceSheet aAmbiguousDeviceSheet)
        {
            string documentPath = (string)aAllDeviceSheets.Objects[anIndex];
            if (!StringUtils.SameText(documentPath, ((SourceDocument)aAmbiguousDeviceSheet.ChosenDeviceSheet).FullPath))
                aAmbiguousDeviceSheet.OtherDeviceSheets.Add(documentPath);
        }

        /// <summary>
        /// Collects, from all logical documents, each device-sheet-type sheet symbol whose
        /// SheetSymbolFileName matches the ambiguous sheet's name. These are the symbols that could
        /// resolve to more than one file.
        /// </summary>
        private void GatherRelatedSheetSymbols(AmbiguousDeviceSheet aAmbiguousDeviceSheet)
        {
            LogicalDocuments.ForEach(item =>
                {
                    if (item is SourceDocument doc)
                    {
                        doc.SheetSymbols.ForEach(item =>
                        {
                            if (item is SheetSymbol ss && ss.SymbolType == TSheetSymbolType.eSheetSymbolType_DeviceSheet &&
                                StringUtils.SameText(ss.SheetSymbolFileName, aAmbiguousDeviceSheet.DeviceSheetName))
                                aAmbiguousDeviceSheet.SheetSymbols.Add(ss);
                        });
                    }
                });
        }

        /// <summary>
        /// Appends copies of aDocument's structure items to the project Structure, optionally first
        /// removing items whose SourceDocument parameter names this document.
        /// </summary>
        public void AddStructureFromDocument(SourceDocument aDocument, bool aRemoveExistingDocumentItems)
        {
            if (aRemoveExistingDocumentItems)
            {
                // Removal runs from the last index down, so removing an item does not shift the
                // indices still to be visited.
                for (int i = Structure.ItemCount - 1; i >= 0; i--)
                {
                    if (StringUtils.SameText(Structure.GetItem(i).ParameterValueByName("SourceDocument"), aDocument.FileName))
                        Structure.RemoveItem(i);
                }
            }
            for (int i = 0, localCount1 = aDocument.Structure.ItemCount; i < localCount1; i++)
            {
                StructureItem item = aDocument.Structure.GetItem(i);
                // Each item is copied with Assign into a new item of the same type, so the project
                // holds its own copies rather than aDocument's items.
                Structure.AddItem(item.ItemType).Assign(item);
            }
        }
        /// <summary>
        /// Fills documentList with logical documents that can be roots. A candidate has no parent
        /// documents, is valid for compile and as a top level, and is not compilation-masked.
        /// </summary>
        private void FindPotentialTopLevelDocuments(ConnectiveList documentList)
        {
            bool schDocumentExists = false;
            // A first pass decides whether any schematic exists, because that changes how HDL
            // documents are treated below.
            for (int i = 0, localCount = LogicalDocuments.Count; i < localCount; i++)
            {
                if (StringUtils.SameText(LogicalDocuments[i].DocumentKind(), "SCH"))
                    schDocumentExists = true;
            }
            for (int i = 0, localCount = LogicalDocuments.Count; i < localCount; i++)
            {
                SourceDocument document = LogicalDocuments[i];
                if ((document.ParentDocuments.Count == 0) && IsValidForCompile(document) && IsValidTopLevelDocument(document) && !document.CompilationMasked)
                {
                    // With a schematic present, VHDL and Verilog files are never roots. Without
                    // one, they qualify only when they declare at least one entity, so an HDL-only
                    // project with entities can still have a top level.
                    if (schDocumentExists)
                    {
                        switch (document.ObjectKind)
                        {
                            case TWorkspaceObjectId.eIdDocumentVHDL:
                            case TWorkspaceObjectId.eIdDocumentVERILOG:
                                break;
                            default:
                                documentList.Add(document);
                                break;
                        }
                    }
                    else
                    {
                        switch (document.ObjectKind)
                        {
                            case TWorkspaceObjectId.eIdDocumentVHDL:
                            case TWorkspaceObjectId.eIdDocumentVERILOG:
                                if (document.VHDLEntities.Count != 0)
                                    documentList.Add(document);
                                break;
                            default:
                                documentList.Add(document);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For every "SubProject" structure item, passes its ProjectPath to UpdateOwnedProject.
        /// That call may set aChanged, which UpdateOwnedProjects combines with its own text
        /// comparison.
        /// </summary>
        public virtual void UpdateOwnedProjectsFromProjectStructure(bool aUpdateProjectsPanel, ref bool aChanged)
        {
            for (int i = 0, localCount = Structure.ItemCount; i < localCount; i++)
            {
                if (StringUtils.SameText(Structure.GetItem(i).ItemType, "SubProject"))
                {
                    string projectPath = Structure.GetItem(i).ParameterValueByName("ProjectPath");
                    UpdateOwnedProject(projectPath, aUpdateProjectsPanel, ref aChanged);
                }
            }
        }
        #endregion 

        #region Public methods
        /// <summary>
        /// Detaches document from the project and from every list and link that refers to it, and
        /// returns whether any list held it. A null document returns false and sends no
        /// notifications.
        /// </summary>
        public bool RemoveDocument(SourceDocument document, bool aRemoveFromRemoteStorage = true)
        {
            bool removed = false;
            if (document != null)
            {
                // The before-removal notice goes out first, while the document is still part of
                // the project.
                DocumentNotification notification = new DocumentNotification(RT_ClientServerInterface.Consts.cDocumentBeforeRemovedFromProject, GlobalVars.Client.GetDocumentByPath(document.FullPath), document.FullPath, Adapter);
                GlobalVars.Client.BroadcastNotification(notification);

                // When aRemoveFromRemoteStorage is true, the document is also removed from ISR,
                // through its RT_Workspace.IDocument interface.
                if (aRemoveFromRemoteStorage)
                {
                    BasicUtils.ObjectSupports(document, out RT_Workspace.IDocument iDoc);
                    DMObjectHelper.RemoveDocumentFromISR(iDoc);
                }

                document.Project = null;
                // Lists are tried in order: logical, generated, control panel, then missing files.
                // The search stops at the first list that held the document.
                removed = LogicalDocuments.RemoveDocument(document);

                if (!removed)
                    removed = GeneratedDocuments.Remove(document) >= 0;

                if (!removed)
                    removed = ControlPanelDocuments.Remove(document) >= 0;
                
                if (!removed)
                    removed = MissingFiles.Remove(document) >= 0;
            
                // Violations are removed even when no list held the document.
                ViolationManager.RemoveViolationsForDocument(document);

                // Physical documents that were instances of this logical document are unlinked so
                // they keep no reference to it.
                if (!document.IsPhysicalDocument)
                {
                    PhysicalDocuments.ForEach(item =>
                    {
                        if (!(item is SourceDocument phyDocument))
                            return;
                
                        if (ReferenceEquals(phyDocument.LogicalDocument, document))
                            phyDocument.LogicalDocument = null;
                    });
                }

                document.PhysicalDocuments.Clear();
                if (document == TopLevelLogicalDocument)
                    TopLevelLogicalDocument = null;
                if (document == TopLevelPhysicalDocument)
                    TopLevelPhysicalDocument = null;

                // Removing a schematic or PCB discards compMappings, so the mappings are no longer
                // reused after either side changes.
                if (compMappings != null)
                {
                    if (StringUtils.SameText(document.DocumentKind(), "SCH") || StringUtils.SameText(document.DocumentKind(), "PCB"))
                        compMappings = null;
                }

                // cProjectRemoveFile is broadcast for any non-null document. SetModified and the
                // workspace ProjectUpdated notice below follow only if a list actually held it.
                notification = new DocumentNotification(RT_ClientServerInterface.Consts.cProjectRemoveFile, ServerDocument(), document.FullPath, Adapter);
                GlobalVars.Client.BroadcastNotification(notification);
            }

            if (removed)
            {
                SetModified();
                BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.ProjectUpdated, this);
            }
            return removed;
        }

        /// <summary>
        /// For a schematic, removes its .Harness sibling when that file is a document of this
        /// project, passing false to DoRemoveSourceDocument.
        /// </summary>
        private void RemoveHarnessDefinitionFileIfNecessary(SourceDocument aDocument)
        {
            if (!StringUtils.SameText(aDocument.DocumentKind(), "SCH"))
                return;

            string harnessFilePath = Path.ChangeExtension(aDocument.FullPath, ".Harness");
            SourceDocument harnessDefinitionFile = GetDocumentFromPath(harnessFilePath);
            if (harnessDefinitionFile != null)
                DoRemoveSourceDocument(harnessDefinitionFile, false);
        }

        /// <summary>
        /// Lists, in order, the project file, all logical documents, the variant schematic library
        /// when one is loaded, and &lt;project folder&gt;\Simulation\&lt;project name&gt;.sdf. A
        /// path is listed only when it passes IsCanBeAdded.
        /// </summary>
        public IVcsFileNames GetProjectFileList(bool aVCSFilesOnly, bool aExistentOnly)
        {
            bool IsUnderVCS(string aFullFilePath, IVcsManager aVCSManager, IVcsProject aVCSProject)
            {
                return !EDP.RtVcsUtils.IsEmptySet(aVCSManager.BackgroundGetStatus(aVCSProject, aFullFilePath));
            }

            // Empty paths are rejected. With aExistentOnly the file must exist on disk. The VCS
            // status check applies only when a manager was obtained, which happens only in
            // VCS-only mode.
            bool IsCanBeAdded(string aFullFilePath, bool aExistentOnly1, IVcsManager aVCSManager, IVcsProject aVCSProject)
            {
                if (!string.IsNullOrEmpty(aFullFilePath))
                {
                    if (!aExistentOnly1 || File.Exists(aFullFilePath))
                    {
                        return aVCSManager == null || IsUnderVCS(aFullFilePath, aVCSManager, aVCSProject);
                    }
                }

                return false;
            }

            string GetSimulationDataFilePath()
            {
                return Path.Combine(Path.Combine(FullPathProjectFolder(), "Simulation"), GetProjectName() + ".sdf");
            }

            VcsFileNames result = new VcsFileNames();
            IVcsManager vcsManager = null;
            IVcsProject vcsProject = null;
            string itemFileFullPath;

            // In VCS-only mode, a missing VCS manager or a FVCSProject that is not an IVcsProject
            // returns the empty list, not an unfiltered one.
            if (aVCSFilesOnly)
            {
                if (!EDP.RtVcsUtils.GetVCSManager(ref vcsManager))
                    return result;

                if (FVCSProject is IVcsProject project)
                    vcsProject = project;
                else
                    return result;
            }

            itemFileFullPath = ProjectFullPath();
            if (IsCanBeAdded(itemFileFullPath, aExistentOnly, vcsManager, vcsProject))
                result.Add(itemFileFullPath);

            for (int i = 0, localCount = LogicalDocuments.AllDocumentCount(); i < localCount; i++)
            {
                SourceDocument document = LogicalDocuments.AllDocuments(i);

                if (IsCanBeAdded(document.FullPath, aExistentOnly, vcsManager, vcsProject))
                    result.Add(document.FullPath);
            }

            if (fVariantSchLibrary != null)
            {
                itemFileFullPath = VariantSchLibraryPath();
                if (IsCanBeAdded(itemFileFullPath, aExistentOnly, vcsManager, vcsProject))
                    result.Add(itemFileFullPath);
            }
            
            itemFileFullPath = GetSimulationDataFilePath();
            if (IsCanBeAdded(itemFileFullPath, aExistentOnly, vcsManager, vcsProject))
                result.Add(itemFileFullPath);

            return result;

        }  

        /// <summary>
        /// Adds a path as a logical document and, for a schematic, its .Harness sibling. It returns
        /// null without adding anything for a CAM job, or for a harness file when this project's
        /// kind is not in SignalHarnessProjectSet.
        /// </summary>
        public SourceDocument AddAsLogicalDocument(string documentPath)
        {
            TWorkspaceObjectId documentKind = BasicUtils.GetDocumentIdFromFullPath(documentPath);

            if (documentKind == TWorkspaceObjectId.eIdCamJob ||
                (documentKind == TWorkspaceObjectId.eIdDocumentHarnessDefinitions && !BasicDeclarations.SignalHarnessProjectSet.Contains(ObjectKind)))
                return null;

            // The harness companion is added only after the main document succeeded, so a failed
            // add brings in no harness file.
            SourceDocument result = AddAsLogicalDocument_IgnoringHarnessFiles(documentPath);
            if (result != null)
                AddHarnessDefinitionFileIfNecessary(result);

            return result;
        }
        #endregion 
    }
}
