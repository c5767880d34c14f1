/*
 * Reads a system design document through its ISdDocument interface and turns its nets, modules,
 * connections, physical connections, conflicts and harness definitions into data-model objects
 * owned by the document. Run drives the whole pass inside a DataModel BeginRead/EndRead bracket.
 * First the Import methods fill private lists and pin-id dictionaries. Then ExpandModules adds
 * hierarchy structure items, and TransferDataToDocument copies the collected objects into the
 * document's collections. The dictionaries keyed by a pin's path plus id link pins to nets,
 * internal harness nets and pin models, so nets must be imported before any pins, and pins before
 * the physical connections and conflicts that look them up.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using DXP;
    using RT_SystemDesign.ECO;
    using RT_Workspace;
    using Rt_SystemDesign.Interfaces;
    using SystemDesign;
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Provides functionality for reading and importing a system design document, including its modules, nets, and connections, into a data model.
    /// </summary>
    internal class ReaderSystemDesign : AbstractObject
    {
        /// <summary>
        /// Used only as the initial capacity of fPinIdToInternalNetMap; the other dictionaries
        /// start with the default size.
        /// </summary>
        private const short DefaultCapacity = 1024;

        // General members
        private DocumentSystemDesign_Base fDocument;
        /// <summary>
        /// Set in Run only for the length of one read and reset to null in its finally block, so
        /// every Import method assumes it is non-null and can be called only from within Run.
        /// </summary>
        private ISdDocument fSdDocument;

        // Structures
        private List<Net> fNetList;
        /// <summary>
        /// Nets built from the internal connections of harness connections; TransferDataToDocument
        /// sends them to the document's HarnessNets rather than to Nets.
        /// </summary>
        private List<Net> fInternalNetList;
        /// <summary>
        /// Modules, connections and physical connections are collected here, each list created with
        /// its own SystemDesignUtils comparer and dupAccept, and reach the document only through
        /// TransferDataToDocument.
        /// </summary>
        private ConnectiveList fSdModules;
        private ConnectiveList fSdConnections;
        private ConnectiveList fSdPhysicalConnections;
        private List<DMSystemDesignHarnessDefinition> fHarnessDefinitions;
        private List<DMSystemDesignConflict> fConflicts;

        // Hash tables
        private Dictionary<string, Net> fPinIdToNetMap;
        /// <summary>
        /// Maps a pin's full id to the pin model created in ImportPartPins;
        /// ImportPhysicalConnection and ImportConflicts look pins up here to reuse those objects
        /// instead of creating new ones.
        /// </summary>
        private Dictionary<string, DMSystemDesignPin> fPinIdToPinModelMap;
        /// <summary>
        /// Unlike fPinIdToNetMap, one pin may belong to several internal harness nets, so each id
        /// maps to a list that ImportPinToNets appends to.
        /// </summary>
        private Dictionary<string, List<Net>> fPinIdToInternalNetMap;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderSystemDesign"/> class.
        /// </summary>
        /// <param name="aDocument">The document system design base to read from.</param>
        public ReaderSystemDesign(DocumentSystemDesign_Base aDocument)
            : base(null)
        {
            // The reader is built with a null owner and only prepares empty collections; nothing
            // is read until Run is called.
            ObjectKind = TWorkspaceObjectId.eIdDocumentSystemDesign;
            fDocument = aDocument;
            fSdModules = new ConnectiveList(
                fDocument, SystemDesignUtils.CompareSdModules, DXP.Types.TDuplicates.dupAccept, 10, 10);

            fSdConnections = new ConnectiveList(
                fDocument, SystemDesignUtils.CompareSdConnections, DXP.Types.TDuplicates.dupAccept, 10, 10);

            fSdPhysicalConnections = new ConnectiveList(
                fDocument, SystemDesignUtils.CompareSdPhysicalConnections, DXP.Types.TDuplicates.dupAccept, 10, 10);

            fNetList = new List<Net>();
            fInternalNetList = new List<Net>();

            fPinIdToNetMap = new Dictionary<string, Net>();
            fPinIdToInternalNetMap = new Dictionary<string, List<Net>>(DefaultCapacity);
            fPinIdToPinModelMap = new Dictionary<string, DMSystemDesignPin>();

            fConflicts = new List<DMSystemDesignConflict>();
            fHarnessDefinitions = new List<DMSystemDesignHarnessDefinition>();
        }

        /// <summary>
        /// Starts reading the system design document.
        /// </summary>
        public void Run()
        {
            // Ensure the system design server is running.
            if (SystemDesign.GlobalVars.SystemDesignServer == null)
            {
                // If no system design server exists, the client is asked to start it and the check
                // is repeated; if it is still missing, Run returns without reading or reporting
                // anything.
                DXP.GlobalVars.Client.StartServer("SystemDesigner");
                if (SystemDesign.GlobalVars.SystemDesignServer == null)
                {
                    return;
                }
            }

            // Without a data model there is nothing to bracket with BeginRead/EndRead, so the read
            // is abandoned silently.
            if (fDocument.DataModel == null)
            {
                return;
            }

            // Every exit below, including the early returns, passes through the outer finally, so
            // this BeginRead is always paired with EndRead.
            fDocument.DataModel.BeginRead();
            try
            {
                // Try to load the document.
                if (!fDocument.SmartLoad())
                {
                    // A failed SmartLoad returns without showing the error message used further
                    // down.
                    return;
                }

                // Check if the document interface is supported.
                try
                {
                    // The interface object comes back through the out parameter; only an
                    // ISdDocument is usable, and any other result falls through to the error
                    // message.
                    if (fDocument.DataModel.SupportsDocumentInterface(fDocument.DocumentID, out object aObject))
                    {
                        if (aObject is ISdDocument sdDocument)
                        {
                            fSdDocument = sdDocument;

                            // The three steps keep this order: ReadSystemDesign builds the modules
                            // whose Source values ExpandModules turns into structure items, and
                            // TransferDataToDocument then moves everything into the document.
                            ReadSystemDesign();

                            ExpandModules();

                            TransferDataToDocument();

                            // Project structure is added from this document and refreshed only
                            // when the project's Structure.BuildStructure flag is false.
                            if (!Project().Structure.BuildStructure)
                            {
                                Project().AddStructureFromDocument(fDocument, true);
                                Project().UpdateStructure();
                            }

                            // Reached only on the successful path, after every imported object has
                            // been added to the document.
                            fDocument.RemoveRedundantParameters(true);
                            return;
                        }
                    }


                    // If the document interface is not supported, show an error.
                    Utils.ShowError("Document not loaded: " + fDocument.FileName, string.Empty);
                    return;
                }
                finally
                {
                    // Clearing the reference on every exit keeps the reader from holding the
                    // ISdDocument after Run; a later Run obtains it again.
                    fSdDocument = null;
                }
            }
            finally
            {
                fDocument.DataModel.EndRead();
            }
        }

        /// <summary>
        /// Retrieves the current project associated with the document.
        /// </summary>
        /// <returns>The current <see cref="Project"/> instance.</returns>
        private Project Project()
        {
            // The cast is unchecked, so an fDocument.Project of another type throws
            // InvalidCastException.
            return (Project)fDocument.Project;
        }

        /// <summary>
        /// Reads and stores the system design data
        /// </summary>
        private void ReadSystemDesign()
        {
            // Order matters: ImportNets fills fPinIdToNetMap before ImportModules creates pins
            // that look up their net, and ImportConflicts needs fPinIdToPinModelMap filled by
            // module and connection part pins.
            ImportNets();
            ImportModules();
            ImportConnections();
            ImportConflicts();
            ImportHarnessDefinitions();

            // BuildNetItemLists runs only after every import step, once NetItems has received the
            // pins of all modules and connection components.
            foreach (var net in fNetList)
            {
                net.BuildNetItemLists();
            }

            foreach (var net in fInternalNetList)
            {
                net.BuildNetItemLists();
            }
        }

        /// <summary>
        /// Expands all module instances within the system design document.
        /// </summary>
        private void ExpandModules()
        {
            // Items that are not DMSystemDesignModule are skipped; AddModuleHierarchyItem itself
            // ignores modules with an empty Source.
            fSdModules.ForEach(item =>
            {
                if (item is not DMSystemDesignModule module)
                {
                    return;
                }

                AddModuleHierarchyItem(module);
            });
        }

        /// <summary>
        /// Sends all the read data to the document
        /// </summary>
        private void TransferDataToDocument()
        {
            // Transfer modules and their parts.
            fSdModules.ForEach(item =>
            {
                if (item is not DMSystemDesignModule module)
                {
                    return;
                }

                // Parts are flattened: each module's parts, and below each connection's parts, are
                // also added directly to fDocument.Parts.
                fDocument.Modules.Add(module);

                var partCount = module.Parts.Count;
                for (var j = 0; j < partCount; j++)
                {
                    var part = (Part)module.Parts[j];
                    fDocument.Parts.Add(part);
                }
            });

            // Transfer connections and handle harness connections.
            fSdConnections.ForEach(item =>
            {
                if (item is not DMSystemDesignConnection connection)
                {
                    return;
                }

                fDocument.Connections.Add(connection);
                // Harness connections are also indexed by designator; with duplicate designators
                // the later connection replaces the earlier one in HarnessConnections while both
                // stay in Connections.
                if (connection.ConnectionType == TSdConnectionType.sdctHarness)
                {
                    fDocument.HarnessConnections[connection.Designator] = connection;
                }

                var partCount = connection.Parts.Count;
                for (var j = 0; j < partCount; j++)
                {
                    var part = (Part)connection.Parts[j];
                    fDocument.Parts.Add(part);
                }
            });

            // Transfer physical connections.
            fSdPhysicalConnections.ForEach(item =>
            {
                if (item is not DMSystemDesignPhysicalConnection physicalConnection)
                {
                    return;
                }

                fDocument.PhysicalConnections.Add(physicalConnection);
            });

            // Transfer nets.
            foreach (var net in this.fNetList)
            {
                fDocument.Nets.Add(net);
            }

            foreach (var net in this.fInternalNetList)
            {
                // Internal harness nets go to HarnessNets, not Nets.
                fDocument.HarnessNets.Add(net);
            }

            // Transfer conflicts if only available.
            ConnectiveList conflicts = null;
            // Conflicts have a destination only on a DocumentSystemDesign_Diagram; for any other
            // document type conflicts stays null and the imported conflicts are discarded.
            if (fDocument is DocumentSystemDesign_Diagram diagramDoc)
            {
                conflicts = diagramDoc.Conflicts;
            }

            foreach (var conflict in this.fConflicts)
            {
                conflicts?.Add(conflict);
            }

            // Transfer harness definitions.
            foreach (var harnessDefinition in this.fHarnessDefinitions)
            {
                fDocument.HarnessDefinitions.Add(harnessDefinition);
            }
        }
        /// <summary>
        /// Walks every connection and creates one Net for each of its physical connections that has
        /// an SdNet, so an SdNet reached through several physical connections yields several Net
        /// objects. Each net gets a ConnectionDesignator parameter when the parent designator is
        /// non-empty.
        /// </summary>
        private void ImportNets()
        {
            var mConnectionCount = fSdDocument.GetConnectionCount();
            for (var i = 0; i < mConnectionCount; i++)
            {
                var connection = fSdDocument.GetConnection(i);

                var designator = connection.GetDesignator();
                var mLPhysConnCount = connection.GetPhysicalConnectionCount();

                for (var j = 0; j < mLPhysConnCount; j++)
                {
                    var physicalConnection = connection.GetPhysicalConnection(j);
                    var sdNet = physicalConnection.GetNet();

                    if (sdNet != null)
                    {
                        var net = new Net(fDocument);
                        // Registers every pin of this net in fPinIdToNetMap, which ImportPartPins
                        // and ImportEntryPins read later.
                        this.ImportNet(net, sdNet, fPinIdToNetMap);
                        if (!string.IsNullOrEmpty(designator))
                        {
                            net.AddParameter("ConnectionDesignator", designator);
                        }

                        fNetList.Add(net);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the net name and parameters, then maps each pin's full id to aDmNet, overwriting
        /// any earlier mapping of that id.
        /// </summary>
        private void ImportNet(Net aDmNet, ISdNet aSdNet, Dictionary<string, Net> pinIdToNetMap)
        {
            aDmNet.OverrideNetName = aSdNet.GetName().Unnull();
            ImportParameters(aDmNet, aSdNet);

            var mPins = aSdNet.GetPins();
            var mPinsCount = mPins.GetCount();
            for (var i = 0; i < mPinsCount; i++)
            {
                var mPin = mPins.Get(i);
                pinIdToNetMap[GetFullId(mPin)] = aDmNet;
            }
        }

        private void ImportModules()
        {
            var mModuleCount = fSdDocument.GetModuleCount();
            for (var i = 0; i < mModuleCount; i++)
            {
                var mModule = fSdDocument.GetModule(i);
                var dmModule = new DMSystemDesignModule(fDocument);
                // ImportModule's first call, ImportSdId, assigns UniqueIdPath again from the
                // module's own path, replacing this value.
                dmModule.UniqueIdPath = fSdDocument.GetUniqueId();
                ImportModule(dmModule, mModule);
                fSdModules.Add(dmModule);
            }
        }

        private void ImportModule(DMSystemDesignModule aDmModule, ISdModule aSdModule)
        {
            // Repairs module paths that do not exist on disk. If the expanded source is missing
            // and SourceGUID is set, Source becomes the full path of the workspace project with
            // that GUID; with no GUID or no matching project it returns before the board check.
            void FixPaths()
            {
                var sourceFullPath = aDmModule.GetState_ExpandedSource();
                if (!File.Exists(sourceFullPath))
                {
                    if (string.IsNullOrEmpty(aDmModule.SourceGUID))
                    {
                        return;
                    }

                    var project = BasicUtils.TheWorkspace.GetProjectFromGUID(aDmModule.SourceGUID);
                    if (project is null)
                    {
                        return;
                    }

                    aDmModule.Source = project.ProjectFullPath();
                }

                var boardFullPath = aDmModule.GetState_ExpandedBoardFileName();
                if( ! string.IsNullOrEmpty(boardFullPath))
                {
                    if( ! File.Exists(boardFullPath) )
                    {
                        // The missing board path is rebased: its path relative to the directory of
                        // the original sourceFullPath is reapplied to the directory of the current
                        // source. For example, source C:\A\p\x.PrjPcb with board C:\A\b\y.PcbDoc
                        // gives ..\b\y.PcbDoc, and a repaired source D:\B\p\x.PrjPcb yields
                        // D:\B\b\y.PcbDoc.
                        var relativePath = PathCompat.GetRelativePath(RtUtils.GetDirectoryName(sourceFullPath), boardFullPath);
                        aDmModule.BoardFileName = Path.GetFullPath(Path.Combine(RtUtils.GetDirectoryName(aDmModule.GetState_ExpandedSource()), relativePath));
                    }
                }
            }

            // Runs before the child imports below, which copy aDmModule.UniqueId into each child's
            // UniqueIdPath.
            ImportSdId(aDmModule, aSdModule);
            aDmModule.Designator = aSdModule.GetDesignator();
            aDmModule.Title = aSdModule.GetTitle();
            aDmModule.Source = aSdModule.GetSource();
            aDmModule.SourceGUID = aSdModule.GetSourceGUID();
            aDmModule.BoardFileName = aSdModule.GetBoardFileName();
            // BasePath is the directory of the system design document itself and is set before
            // FixPaths runs.
            aDmModule.BasePath = RtUtils.GetDirectoryName(fSdDocument.GetDocumentPath());

            FixPaths();
            ImportParameters(aDmModule, aSdModule);
            ImportFunctionalBlocks(aDmModule, aSdModule);
            // ImportModuleParts creates the pins that fill fPinIdToPinModelMap and attaches them
            // to nets already in fPinIdToNetMap.
            ImportModuleParts(aDmModule, aSdModule);
            ImportModuleEntries(aDmModule, aSdModule);
        }

        private void ImportConnections()
        {
            var mConnectionCount = fSdDocument.GetConnectionCount();
            for (var i = 0; i < mConnectionCount; i++)
            {
                var mConnection = fSdDocument.GetConnection(i);

                var designator = mConnection.GetDesignator();
                var dmConnection = new DMSystemDesignConnection(fDocument);
                ImportConnection(dmConnection, mConnection);
                fSdConnections.Add(dmConnection);

                // Within one connection, internal harness nets are registered before its
                // components are imported, so those component pins join their internal nets; pins
                // imported earlier, such as module part pins, are not added to internal nets
                // created here.
                ImportInternalHarnessConnections(mConnection);
                ImportConnectionComponents(dmConnection, mConnection);

                // Physical connections come after the components, so ImportPhysicalConnection can
                // find this connection's pins, and every module pin, in fPinIdToPinModelMap.
                var mLPhysConnectionCount = mConnection.GetPhysicalConnectionCount();
                for (var j = 0; j < mLPhysConnectionCount; j++)
                {
                    var mPhysicalConnection = mConnection.GetPhysicalConnection(j);
                    var dmPhysicalConnection = new DMSystemDesignPhysicalConnection(fDocument);

                    // Import connection data
                    ImportPhysicalConnection(dmPhysicalConnection, mPhysicalConnection);

                    // Set parent connection id and index.
                    dmPhysicalConnection.ItemIndex = j;
                    dmPhysicalConnection.ParentConnectionDesignator = designator;
                    // ParentConnectionId uses the same path-plus-id form as the pin keys;
                    // ItemIndex above is the position within the parent.
                    dmPhysicalConnection.ParentConnectionId = GetFullId(mConnection);

                    // Add connection to system design and parent connection physical connection list.
                    fSdPhysicalConnections.Add(dmPhysicalConnection);
                    // Each physical connection is held twice: in the flat fSdPhysicalConnections
                    // for the document and in its parent's PhysicalConnections.
                    dmConnection.PhysicalConnections.Add(dmPhysicalConnection);
                }
            }
        }

        private void ImportConnection(DMSystemDesignConnection aDmConnection, ISdConnection aSdConnection)
        {
            ImportSdId(aDmConnection, aSdConnection);
            aDmConnection.Designator = aSdConnection.GetDesignator();
            aDmConnection.ConnectionType = aSdConnection.GetConnectionType();
            ImportParameters(aDmConnection, aSdConnection);
            // Only entries that pass TryImportConnectionSystemEntry are kept.
            ImportConnectionSystemEntries(aDmConnection, aSdConnection);
        }

        private void ImportConflicts()
        {
            var mConflictCount = fSdDocument.GetConflictCount();
            for (var i = 0; i < mConflictCount; i++)
            {
                var mConflict = fSdDocument.GetConflict(i);
                // Invalid conflicts are skipped, and only ISdPinNetNameConflict produces a
                // data-model object; any other conflict type is dropped.
                if (!mConflict.GetIsValid())
                {
                    continue;
                }

                if (mConflict is ISdPinNetNameConflict mPinNameNetConflict)
                {
                    var conflict = new DMSystemDesignPinNetNameConflict(fDocument);
                    conflict.ConflictKind = mPinNameNetConflict.GetConflictKind();
                    conflict.IsResolved = mPinNameNetConflict.GetIsResolved();
                    conflict.OldValue = mPinNameNetConflict.GetOldValue();
                    conflict.CurrentValue = mPinNameNetConflict.GetCurrentValue();
                    var mPin = mPinNameNetConflict.GetRelatedObject();
                    // RelatedObject stays unset if the pin is null or was never imported as a part
                    // pin; the conflict is still added.
                    if (mPin != null && fPinIdToPinModelMap.TryGetValue(GetFullId(mPin), out var pin))
                    {
                        conflict.RelatedObject = pin;
                    }
                    fConflicts.Add(conflict);
                }
            }
        }

        private void ImportHarnessDefinitions()
        {
            // The local ImportConnections below shadows the class method of the same name, so the
            // call inside this method reaches the local function.
            void ImportEntries(ISdHarnessDefinition sdHarness, DMSystemDesignHarnessDefinition dmHarness)
            {
                var mEntryCount = sdHarness.GetEntryCount();
                for (var j = 0; j < mEntryCount; j++)
                {
                    var mEntry = sdHarness.GetEntry(j);
                    var entry = new DMSystemDesignEntryDefinition(fDocument);
                    entry.SdId = mEntry.GetSdId();
                    entry.DisplayName = mEntry.GetDisplayName();
                    entry.HarnessNames = mEntry.GetHarnessNames();
                    entry.Designator = mEntry.GetDesignator();
                    entry.TerminationType = mEntry.GetTerminationType();
                    entry.EntryType = mEntry.GetEntryType();
                    entry.MatchingIdSd = mEntry.GetMatchingIdSd();
                    entry.MatchingIdHar = mEntry.GetMatchingIdHar();
                    dmHarness.Entries.Add(entry);
                }
            }

            void ImportComponents(ISdHarnessDefinition sdHarness, DMSystemDesignHarnessDefinition dmHarness)
            {
                // The component count is read once into j, and k is the index.
                for (int j = sdHarness.GetComponentCount(), k = 0; k < j; k++)
                {
                    var mComponent = sdHarness.GetComponent(k);
                    var component = new DMSystemDesignComponentDefinition(fDocument);
                    component.SdId = mComponent.GetSdId();
                    component.HarnessNames = mComponent.GetHarnessNames();
                    component.EntryDefinitionId = mComponent.GetEntryDefinitionId();
                    component.EntryDesignator = mComponent.GetEntryDesignator();
                    component.TerminationType = mComponent.GetTerminationType();
                    component.LibraryIdentifierKind = mComponent.GetLibraryIdentifierKind();
                    component.IsManaged = mComponent.GetIsManaged();
                    component.DesignItemId = mComponent.GetDesignItemId();
                    component.SourceLibraryName = mComponent.GetSourceLibraryName();
                    component.DatabaseTableName = mComponent.GetDatabaseTableName();
                    component.VaultGUID = mComponent.GetVaultGUID();
                    component.ItemGUID = mComponent.GetItemGUID();
                    component.Comment = mComponent.GetComment();
                    component.RevisionId = mComponent.GetRevisionId();
                    component.IsComponent = mComponent.GetIsComponent();
                    component.MatchingIdSd = mComponent.GetMatchingIdSd();
                    component.MatchingIdHar = mComponent.GetMatchingIdHar();
                    dmHarness.Components.Add(component);
                }
            }

            void ImportConnections(ISdHarnessDefinition sdHarness, DMSystemDesignHarnessDefinition dmHarness)
            {
                var mConnectionCount = sdHarness.GetConnectionCount();
                // firstName and secondName are shared by all connections and passed by ref; a pair
                // is added only when GetConnection returns true, so values left over from an
                // earlier call are not added on a false result.
                string firstName = string.Empty;
                string secondName = string.Empty;
                for (var j = 0; j < mConnectionCount; j++)
                {
                    var mConnection = sdHarness.GetConnection(j);
                    var connection = new DMSystemDesignConnectionDefinition(fDocument);
                    connection.SdId = mConnection.GetSdId();
                    connection.HarnessNames = mConnection.GetHarnessNames();
                    connection.Entry1 = mConnection.GetEntry1();
                    connection.Entry1Name = mConnection.GetEntry1Name();
                    connection.Entry2 = mConnection.GetEntry2();
                    connection.Entry2Name = mConnection.GetEntry2Name();
                    var mConnections = mConnection.GetConnectionCount();
                    for (int k = 0; k < mConnections; k++)
                    {
                        if (mConnection.GetConnection(k, ref firstName, ref secondName))
                        {
                            connection.AddConnection(firstName, secondName);
                        }
                    }

                    dmHarness.Connections.Add(connection);
                }
            }
            var mHarnessCount = fSdDocument.GetHarnessDefinitionCount();
            for (var i = 0; i < mHarnessCount; i++)
            {
                var mHarness = fSdDocument.GetHarnessDefinition(i);
                var dmHarness = new DMSystemDesignHarnessDefinition(fDocument);
                dmHarness.Source = mHarness.GetSource();
                dmHarness.SdId = mHarness.GetSdId();
                // Same BasePath rule as modules: the system design document's directory.
                dmHarness.BasePath = RtUtils.GetDirectoryName(fSdDocument.GetDocumentPath());

                ImportEntries(mHarness, dmHarness);
                ImportComponents(mHarness, dmHarness);
                ImportConnections(mHarness, dmHarness);

                fHarnessDefinitions.Add(dmHarness);
            }
        }
        /// <summary>
        /// Always adds an "Id" parameter from GetId first; a source parameter named exactly "Id"
        /// (ordinal, case-sensitive comparison) is skipped so the id is not added twice, while "id"
        /// or "ID" pass through.
        /// </summary>
        private void ImportParameters(Connective aDmObject, ISdParametrizedObject aSdObject)
        {
            aDmObject.AddParameter("Id", aSdObject.GetId());
            var mParameterCount = aSdObject.GetParameterCount();
            for (var i = 0; i < mParameterCount; i++)
            {
                var mParameter = aSdObject.GetParameter(i);
                var parameterName = mParameter.GetName().Unnull();

                if (string.Equals(parameterName, "Id"))
                {
                    continue;
                }

                var parameterValue = mParameter.GetValue().Unnull();
                aDmObject.AddParameter(parameterName, parameterValue);
            }
        }

        /// <summary>
        /// Joins path and id with no separator, e.g. path "M1/" and id "P3" give "M1/P3"; a null
        /// object gives an empty string instead of throwing. This string keys all three pin
        /// dictionaries, so both writers and readers must use it.
        /// </summary>
        private string GetFullId(ISdObject aSdObject)
        {
            if (aSdObject != null)
            {
                return aSdObject.GetPath() + aSdObject.GetId();
            }

            return string.Empty;
        }

        private void ImportSdId(DMSystemDesignObject aDmObject, ISdObject aSdObject)
        {
            // Stores the id and path as separate parts; GetFullId joins the same two values for
            // dictionary keys.
            aDmObject.UniqueIdName = aSdObject.GetId();
            aDmObject.UniqueIdPath = aSdObject.GetPath();
        }

        private void ImportFunctionalBlocks(DMSystemDesignModule aDmModule, ISdModule aSdModule)
        {
            // Each functional block's UniqueIdPath is the module's UniqueId, and
            // ImportFunctionalBlock fills in only its UniqueIdName.
            var mFunctionalBlockCount = aSdModule.GetFunctionalBlockCount();
            for (var i = 0; i < mFunctionalBlockCount; i++)
            {
                var mFunctionalBlock = aSdModule.GetFunctionalBlock(i);
                var dmFunctionalBlock = new DMSystemDesignFunctionalBlock(fDocument);
                dmFunctionalBlock.UniqueIdPath = aDmModule.UniqueId;
                ImportFunctionalBlock(dmFunctionalBlock, mFunctionalBlock);
                aDmModule.FunctionalBlocks.Add(dmFunctionalBlock);
            }
        }

        private void ImportModuleParts(DMSystemDesignModule aDmModule, ISdModule aSdModule)
        {
            // Components of the module become Parts placed under the module's UniqueId.
            var mPartCount = aSdModule.GetComponentCount();
            for (var i = 0; i < mPartCount; i++)
            {
                var mPart = aSdModule.GetComponent(i);
                var dmPart = new Part(fDocument);
                dmPart.UniqueIdPath = aDmModule.UniqueId;
                ImportPart(dmPart, mPart);
                aDmModule.Parts.Add(dmPart);
            }
        }

        private void ImportModuleEntries(DMSystemDesignModule aDmModule, ISdModule aSdModule)
        {
            // Every module entry is imported, system or not, unlike connection entries.
            var mEntryCount = aSdModule.GetEntryCount();
            for (var i = 0; i < mEntryCount; i++)
            {
                var mEntry = aSdModule.GetEntry(i);
                var dmEntry = new DMSystemDesignModuleEntry(fDocument);
                dmEntry.UniqueIdPath = aDmModule.UniqueId;
                ImportEntry(dmEntry, mEntry);
                aDmModule.Entries.Add(dmEntry);
            }
        }

        private void ImportInternalHarnessConnections(ISdConnection sdConnection)
        {
            // Only harness-type connections have internal connections imported; others return at
            // once.
            if (sdConnection.GetConnectionType() != TSdConnectionType.sdctHarness)
            {
                return;
            }

            var mInternalConnectionCount = sdConnection.GetInternalConnectionCount();
            for (var j = 0; j < mInternalConnectionCount; j++)
            {
                var mInternalConnection = sdConnection.GetInternalConnection(j);
                var sdNet = mInternalConnection.GetNet();
                if (sdNet != null)
                {
                    var net = new Net(fDocument);
                    // Each internal connection with a net becomes its own Net, and its pins are
                    // appended to fPinIdToInternalNetMap.
                    ImportPinToNets(net, sdNet, fPinIdToInternalNetMap);
                    string designator = sdConnection.GetDesignator();
                    if (!string.IsNullOrEmpty(designator))
                    {
                        net.AddParameter("ConnectionDesignator", designator);
                    }

                    fInternalNetList.Add(net);
                }
            }
        }

        private void ImportConnectionComponents(DMSystemDesignConnection aDmConnection, ISdConnection sdConnection)
        {
            // Connection components become Parts under the connection's UniqueId; their pins go
            // through ImportPartPins and the same dictionaries as module parts.
            var mComponentCount = sdConnection.GetComponentCount();
            for (var j = 0; j < mComponentCount; j++)
            {
                var mInternalComponent = sdConnection.GetComponent(j);
                var dmInternalPart = new Part(fDocument);
                dmInternalPart.UniqueIdPath = aDmConnection.UniqueId;
                ImportPart(dmInternalPart, mInternalComponent);
                aDmConnection.Parts.Add(dmInternalPart);
            }
        }

        private void ImportPhysicalConnection(DMSystemDesignPhysicalConnection aDmPhysicalConnection, ISdPhysicalConnection aSdPhysicalConnection)
        {
            // Import general information.
            ImportSdId(aDmPhysicalConnection, aSdPhysicalConnection);
            // With no net, NetName is set to the empty string and no pins are linked below.
            if (aSdPhysicalConnection.GetNet() != null)
            {
                aDmPhysicalConnection.NetName = aSdPhysicalConnection.GetNet().GetName().Unnull();
            }
            else
            {
                aDmPhysicalConnection.NetName = string.Empty;
            }

            aDmPhysicalConnection.Designator = aSdPhysicalConnection.GetDesignator();
            ImportParameters(aDmPhysicalConnection, aSdPhysicalConnection);

            if (aSdPhysicalConnection.GetNet() == null)
            {
                return;
            }

            // Imports pins and links to nets.
            var mSdPins = aSdPhysicalConnection.GetNet().GetPins();
            var mPinCount = mSdPins.GetCount();
            for (var i = 0; i < mPinCount; i++)
            {
                var mPin = mSdPins.Get(i);
                // Pins missing from fPinIdToPinModelMap, such as entry pins, which ImportEntryPins
                // never registers, are left out of Pins.
                if (fPinIdToPinModelMap.TryGetValue(GetFullId(mPin), out var pin))
                {
                    aDmPhysicalConnection.Pins.Add(pin);
                }
            }
        }

        private void ImportConnectionSystemEntries(DMSystemDesignConnection aDmConnection, ISdConnection aSdConnection)
        {
            var mEntryCount = aSdConnection.GetEntryCount();
            for (var j = 0; j < mEntryCount; j++)
            {
                var mInternalEntry = aSdConnection.GetEntry(j);
                TryImportConnectionSystemEntry(aDmConnection, mInternalEntry);
            }
        }

        private void ImportFunctionalBlock(DMSystemDesignFunctionalBlock aDmBlock, ISdFunctionalBlock aSdBlock)
        {
            // UniqueIdPath was set by the caller, so only the name part is assigned here.
            aDmBlock.UniqueIdName = aSdBlock.GetId();
            aDmBlock.Designator = aSdBlock.GetDesignator();
            aDmBlock.Title = aSdBlock.GetTitle();
            aDmBlock.Source = aSdBlock.GetSource();
            ImportParameters(aDmBlock, aSdBlock);
        }

        private void ImportPart(Part aDmPart, ISdComponent aSdComponent)
        {
            aDmPart.UniqueIdName = aSdComponent.GetId();
            var designator = aSdComponent.GetDesignator();
            aDmPart.LogicalDesignator = designator;
            // Both designators start with the same value from the source component.
            aDmPart.CalculatedDesignator = designator;
            aDmPart.PartType = aSdComponent.GetComment();
            aDmPart.IsWireTermination = aSdComponent.IsWireTermination();
            ImportParameters(aDmPart, aSdComponent);
            ImportPartPins(aDmPart, aSdComponent);

            // These are read back from the parameters just imported, so they carry values only if
            // the source component had parameters with these exact names; SdPartRevisionGUID comes
            // from "DesignItemId".
            aDmPart.SdPartVaultGUID = aDmPart.GetStringParameterValue("VaultGUID");
            aDmPart.SdPartItemGUID = aDmPart.GetStringParameterValue("ItemGUID");
            aDmPart.SdPartRevisionGUID = aDmPart.GetStringParameterValue("DesignItemId");
        }

        private void ImportPartPins(Part aDmPart, ISdComponent aSdComponent)
        {
            var mPins = aSdComponent.GetPins();
            var count = mPins.GetCount();
            for (var i = 0; i < count; i++)
            {
                var mPin = mPins.Get(i);
                DMSystemDesignPin dmPin = new DMSystemDesignPin(fDocument);
                this.ImportPin(dmPin, mPin);

                dmPin.Part = aDmPart;
                dmPin.PartId = aDmPart.PartID;
                aDmPart.AllPins.Add(dmPin);

                var fullPinId = GetFullId(mPin);
                // Dictionary.Add throws ArgumentException if a pin with the same full id was
                // already registered, so each full pin id must be unique across module and
                // connection components.
                fPinIdToPinModelMap.Add(fullPinId, dmPin);

                // Only the net from fPinIdToNetMap becomes the pin's OwnerNetLogical.
                if (fPinIdToNetMap.TryGetValue(fullPinId, out var net))
                {
                    net.NetItems.Add(dmPin);
                    dmPin.OwnerNetLogical = net;
                }

                // Internal harness nets only receive the pin in NetItems; OwnerNetLogical is left
                // as set above.
                if (fPinIdToInternalNetMap.TryGetValue(fullPinId, out var connectionNets))
                {
                    var connectionNetCount = connectionNets.Count;
                    for (var k = 0; k < connectionNetCount; k++)
                    {
                        connectionNets[k].NetItems.Add(dmPin);
                    }
                }
            }

            // Called once, after every pin of the part has been added to AllPins.
            aDmPart.SetStateCurrentPinArray();
        }

        private void ImportEntry(DMSystemDesignModuleEntry aDmEntry, ISdEntry aSdEntry)
        {
            ImportSdId(aDmEntry, aSdEntry);
            aDmEntry.Designator = aSdEntry.GetDesignator();
            // IsSystem is set only for module or connection entries; any other entry type keeps
            // the default.
            if (aSdEntry is ISdModuleEntry mModuleEntry)
            {
                aDmEntry.IsSystem = mModuleEntry.GetIsSystem();
            }
            else if (aSdEntry is ISdConnectionEntry mConnectionEntry)
            {
                aDmEntry.IsSystem = mConnectionEntry.GetIsSystem();
            }

            ImportParameters(aDmEntry, aSdEntry);

            var matedEntry = aSdEntry.GetMatedEntry();
            if (matedEntry != null)
            {
                // The mated entry is stored as a path-plus-id string in the "MatedMatedEntry"
                // parameter.
                aDmEntry.AddParameter("MatedMatedEntry", GetSdObjectIdFull(matedEntry));
            }

            // Make pseudo component
            aDmEntry.Component.UniqueIdPath = aDmEntry.UniqueId;
            // The entry's pseudo component sits under the entry's UniqueId with the fixed name
            // "$$$"; ReplicateParameterListFrom runs after ImportParameters and the mated-entry
            // parameter, so the copy includes both.
            aDmEntry.Component.UniqueIdName = "$$$";
            aDmEntry.Component.LogicalDesignator = aSdEntry.GetDesignator();
            aDmEntry.Component.CalculatedDesignator = aSdEntry.GetDesignator();
            aDmEntry.Component.PartType = aSdEntry.GetComment();
            aDmEntry.Component.ReplicateParameterListFrom(aDmEntry);

            ImportEntryPins(aDmEntry, aSdEntry);
        }

        /// <summary>
        /// Same as ImportNet except that pins map to lists: each pin id gets its net appended, so a
        /// pin in three internal nets maps to a three-item list.
        /// </summary>
        private void ImportPinToNets(Net aDmNet, ISdNet aSdNet, Dictionary<string, List<Net>> pinIdToNetMap)
        {
            aDmNet.OverrideNetName = aSdNet.GetName().Unnull();
            ImportParameters(aDmNet, aSdNet);

            var mPins = aSdNet.GetPins();
            var mPinsCount = mPins.GetCount();
            for (var i = 0; i < mPinsCount; i++)
            {
                var mPin = mPins.Get(i);
                var id = GetFullId(mPin);

                if (!pinIdToNetMap.TryGetValue(id, out var connectionNets))
                {
                    connectionNets = new List<Net>();
                    pinIdToNetMap.Add(id, connectionNets);
                }

                connectionNets.Add(aDmNet);
            }
        }

        private void TryImportConnectionSystemEntry(DMSystemDesignConnection aDmConnection, ISdEntry sdEntry)
        {
            // Import system entries.
            if (sdEntry is ISdConnectionEntry mConnectionEntry && mConnectionEntry.GetIsSystem())
            {
                var modelEntry = new DMSystemDesignModuleEntry(fDocument);
                modelEntry.UniqueIdPath = aDmConnection.UniqueId;
                ImportEntry(modelEntry, sdEntry);
                aDmConnection.Entries.Add(modelEntry);
            }
        }

        private void ImportPin(DMSystemDesignPin aDmPin, ISdPin aSdPin)
        {
            aDmPin.UniqueIdName = aSdPin.GetId();
            aDmPin.ID = aSdPin.GetPinId();
            aDmPin.PinName = aSdPin.GetName().Unnull();
            aDmPin.PinNumber = aSdPin.GetNumber();
            ImportParameters(aDmPin, aSdPin);

            // ComponentSchematicId is the "SourceId" parameter of the pin's component, or empty
            // when the component is null or has no such parameter.
            aDmPin.ComponentSchematicId = FindStringParameter(aSdPin.GetComponent(), "SourceId");

            var mMatedPin = aSdPin.GetMatedPin();
            if (mMatedPin != null)
            {
                // MatedPinId is left unset when the pin has no mated pin.
                aDmPin.MatedPinId = GetSdObjectIdFull(mMatedPin);
            }
        }

        /// <summary>
        /// Gets the full unique identifier of a Smart Design object
        /// </summary>
        public static string GetSdObjectIdFull(ISdObject aSdObject)
        {
            // Same string as GetFullId, but without the null check.
            return aSdObject.GetPath() + aSdObject.GetId();
        }

        /// <summary>
        /// Entry pins are attached to the entry's pseudo component. They receive OwnerNetLogical,
        /// but unlike part pins they are not added to the net's NetItems, to internal nets or to
        /// fPinIdToPinModelMap.
        /// </summary>
        private void ImportEntryPins(DMSystemDesignModuleEntry aDmEntry, ISdEntry aSdEntry)
        {
            var mPins = aSdEntry.GetPins();
            var mPinCount = mPins.GetCount();
            for (var i = 0; i < mPinCount; i++)
            {
                var mPin = mPins.Get(i);

                // Create pin.
                var dmPin = new DMSystemDesignPin(fDocument);
                ImportPin(dmPin, mPin);
                dmPin.Part = aDmEntry.Component;
                dmPin.PartId = aDmEntry.Component.PartID;
                aDmEntry.Component.AllPins.Add(dmPin);

                // Link pin to its net.
                if (fPinIdToNetMap.TryGetValue(GetFullId(mPin), out Net net))
                {
                    dmPin.OwnerNetLogical = net;
                }

                // ParentId holds the id of the component the source pin belongs to.
                dmPin.AddParameter("ParentId", mPin.GetComponent().GetId());
            }

            aDmEntry.Component.SetStateCurrentPinArray();
        }

        /// <summary>
        /// Searches for a parameter on the specified parametrized object and returns its value.
        /// </summary>
        /// <param name="aSdObj">The SmartDesign parametrized object to search for the parameter.</param>
        /// <param name="aParameterName">The name of the parameter to find.</param>
        /// <returns>The value of the parameter if found, otherwise an empty string.</returns>
        private string FindStringParameter(ISdParametrizedObject aSdObj, string aParameterName)
        {
            if (aSdObj == null)
            {
                return string.Empty;
            }

            var mParameterCount = aSdObj.GetParameterCount();
            for (var i = 0; i < mParameterCount; i++)
            {
                // Returns the value of the first parameter whose name matches according to
                // SameText; GetParameter(i) is called again to read the value.
                if (aSdObj.GetParameter(i).GetName().Unnull().SameText(aParameterName))
                {
                    return aSdObj.GetParameter(i).GetValue().Unnull();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Adds a hierarchy item to the document if the module has a defined source.
        /// </summary>
        /// <param name="aModule">The DMSystemDesignModule instance representing the module.</param>
        private void AddModuleHierarchyItem(DMSystemDesignModule aModule)
        {
            var source = aModule.Source;
            // Modules without a Source produce no structure items.
            if (string.IsNullOrEmpty(source))
            {
                return;
            }

            // Each module adds a DiagramHierarchy item recording this document, the module kind,
            // its designator and its source.
            var structureItem = fDocument.Structure.AddItem("DiagramHierarchy");
            structureItem.AddParameter("SourceDocument", fDocument.FileName);
            structureItem.AddParameter("Kind", aModule.GetState_ObjectKindString());
            structureItem.AddParameter("Designator", aModule.Designator);
            structureItem.AddParameter("Source", source);

            // When SystemDesignUtils classes the source as a project, a SubProject item with the
            // same path is added as well.
            if (SystemDesignUtils.IsDiagramHierarchySourceProject(source))
            {
                var subProjectItem = fDocument.Structure.AddItem("SubProject");
                subProjectItem.AddParameter("SourceDocument", fDocument.FileName);
                subProjectItem.AddParameter("ProjectPath", source);
            }
        }
    }
}
