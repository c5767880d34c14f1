/*
 * Handles a PCB document's incremental ECO. While objects are added, ECO_AddObject post-processing
 * records new components, rooms and reuse blocks in dictionaries that ECO_Begin clears and ECO_End
 * consumes. ECO_End reads the board under a data-model read lock and places the new items in rows
 * right of the board, grouped and ordered by logical owner document. It then resizes each new room
 * around the components it confines and, while existing components are held unmovable, asks listed
 * existing rooms holding leftover new components to rearrange. The rest loads, compiles and
 * elaborates the board and marks components of reuse blocks by union index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WS = Melnotro.Edp.Classes;


namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// This is a partial class of the PCB document.
    /// It will contain members of this class that are used for an Incremental ECO
    /// It will also have some operations processing
    /// </summary>
    internal partial class DocumentPCB : DocumentBasePCB
    {
        /// <summary>
        /// Gap added between the board's right edge and the first new item, between neighbouring
        /// groups in a row, and to the row-height step in ArrangeGroups.
        /// </summary>
        private const int ComponentSpacing = 500000;

        /// <summary>
        /// List of Components that were added to PCB after Last ECO
        /// </summary>
        public Dictionary<string, RT_Workspace.IComponent> ComponentsAddedDuringECO { get; private set; }

        /// <summary>
        /// List of Rooms added to this PCB during the last ECO
        /// </summary>
        public Dictionary<RT_Workspace.IRoom, string> RoomsAddedDuringECO { get; private set; }

        /// <summary>
        /// These hold data between operation PreProcess and PostProcess extensions, for example.
        /// </summary>
        private Dictionary<string, RT_Workspace.IReuseBlock> fReuseBlocksAddedDuringECO;

        /// <summary>
        /// Room unique ids whose first scope is tested against components left outside the new
        /// rooms; ECO_End only takes that path when this list is non-empty.
        /// </summary>
        private List<string> existingPCBRooms;
        /// <summary>
        /// Same keys and values as ComponentsAddedDuringECO, limited to the components
        /// ArrangeNewRooms did not count into any newly added room; GetExistingPCBRoomsToUpdate
        /// reads it.
        /// </summary>
        private Dictionary<string, RT_Workspace.IComponent> compsAddedNotInNewRooms;
        /// <summary>
        /// Unique ids of every room found by FindAllPCBRooms; SetRoomBoundingRectForClass refuses
        /// to resize a room that is not listed here.
        /// </summary>
        private List<string> allPCBRooms;
        /// <summary>
        /// Snap grid used by GridUp and GridDown for placement and room sizing; it stays 1 until
        /// GetSnapGrids reads the board, and a grid of 1 leaves coordinates unchanged, e.g.
        /// GridUp(1234, 1) is 1234.
        /// </summary>
        private int gridX;
        private int gridY;

        /// <summary>
        /// Creates every ECO collection here; the ECO methods below clear and fill them without
        /// null checks.
        /// </summary>
        public DocumentPCB(Connective aOwnerProject, string aFullPath) : base(aOwnerProject, aFullPath)
        {
            this.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentPCB;
            ComponentsAddedDuringECO = new Dictionary<string, RT_Workspace.IComponent>();
            RoomsAddedDuringECO = new Dictionary<RT_Workspace.IRoom, string>();
            this.gridX = 1;
            this.gridY = 1;
            existingPCBRooms = new List<string>();
            allPCBRooms = new List<string>();
            compsAddedNotInNewRooms = new Dictionary<string, RT_Workspace.IComponent>();
            fReuseBlocksAddedDuringECO = new Dictionary<string, RT_Workspace.IReuseBlock>();
        }

        public DocumentPCB(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {

        }

        /// <summary>
        /// Reads the board through ReaderPCB first, then assigns owner nets to net items
        /// hierarchically, and only after both calls the base Compile.
        /// </summary>
        public override void Compile()
        {
            ReaderPCB lReaderPCB = new ReaderPCB(this);
            lReaderPCB.Run();
            SetOwnerNetsForNetItems_Hierarchical();
            base.Compile();
        }

        /// <summary>
        /// Builds the derived lists in a fixed order and does not use aCompileMode;
        /// BuildReusedComponents comes last and walks Components and ReuseBlocks after
        /// BuildComponentObjects has run.
        /// </summary>
        public override void Elaborate(RT_Workspace.TCompileMode aCompileMode = RT_Workspace.TCompileMode.eCompile_Smart)
        {
            FillBusPrefixList(Nets);
            BuildCalculateBusFields();
            BuildNetItemLists();
            BuildSheetPortAndCrossConnectorLists();
            BuildBusObjects();
            BuildComponentObjects();
            BuildReusedComponents();
        }

        public override void ECO_Begin()
        {
            // Each ECO starts from empty collections, so what ECO_AddObject records belongs only
            // to the current ECO; the snap grid read here is used by every placement in ECO_End.
            base.ECO_Begin();
            fReuseBlocksAddedDuringECO.Clear();
            this.ComponentsAddedDuringECO.Clear();
            this.RoomsAddedDuringECO.Clear();
            this.existingPCBRooms.Clear();
            this.compsAddedNotInNewRooms.Clear();
            this.allPCBRooms.Clear();
            this.GetSnapGrids();
        }

        /// <summary>
        /// Find all the Rooms in the PCB
        /// </summary>
        /// <param name="aPCBBoard">PCB Board instance</param>
        public void FindAllPCBRooms(RT_PCB.IPCB_Board aPCBBoard)
        {
            //loop all objects of type - rect room
            RT_PCB.IPCB_BoardIterator lIterator = aPCBBoard.BoardIterator_Create();
            // Scans rule objects on the layer set built from eTopLayer and eKeepOutLayer and
            // appends the id of each confinement constraint of kind 1; ids are appended, not
            // replaced, so the list is only reset by ECO_Begin.
            lIterator.SetState_FilterAll();
            lIterator.AddFilter_ObjectSet(new RT_PCB.TObjectSet(RT_PCB.TObjectId.eRuleObject));
            var lLayerSet = new RT_PCB.TV6_LayerSet(RT_PCB.TV6_Layer.eTopLayer, RT_PCB.TV6_Layer.eKeepOutLayer);
            lIterator.AddFilter_LayerSet(ref lLayerSet);
            RT_PCB.IPCB_Primitive lPrimitive = lIterator.FirstPCBObject();
            while (lPrimitive != null)
            {
                RT_PCB.IPCB_ConfinementConstraint lRoom = lPrimitive as RT_PCB.IPCB_ConfinementConstraint;
                if (lRoom != null)
                {
                    int lState_ConstraintKind = lRoom.GetState_ConstraintKind();
                    //Constraintkind of 1 states that the given PCB object is a room
                    if (lState_ConstraintKind == 1)
                    {
                        allPCBRooms.Add(lRoom.GetState_UniqueId());
                    }
                }
                lPrimitive = lIterator.NextPCBObject();
            }
            aPCBBoard.BoardIterator_Destroy(ref lIterator);
        }

        public override void ECO_End()
        {
            // Any early return here (no data model, SmartLoad failing, no board interface) also
            // skips base.ECO_End and the editor focus at the end. Otherwise the order is: place
            // new items beside the board, resize new rooms around their components, then rearrange
            // existing rooms holding leftover new components.
            if (DataModel == null) { return; }
            DataModel.BeginRead();
            try
            {
                if (!this.SmartLoad())
                {
                    return;
                }
                if (!this.DataModel.SupportsDocumentInterface(this.DocumentID, out object lDoc))
                {
                    return;
                }
                RT_PCB.IPCB_Board lPCBBoard = lDoc as RT_PCB.IPCB_Board;
                if (lPCBBoard == null)
                {
                    return;
                };
                RT_PCB.IPCB_ReuseBlockList lPCBReuseBlocks = lPCBBoard as RT_PCB.IPCB_ReuseBlockList;
                // Scope data is invalidated before rooms are collected and before the
                // Scope1Includes tests in GetExistingPCBRoomsToUpdate.
                lPCBBoard.InvalidateScopeTester();
                this.FindAllPCBRooms(lPCBBoard);
                // CheckComponentsAdded reports components without a handle and returns true on
                // every path, so arrangement always follows.
                if (CheckComponentsAdded())
                {
                    //Add New Components to current spot
                    //Then add to new Rooms
                    //If any added comps already in existing rooms, find those rooms and arrange those comps as well
                    this.ArrangeNewItems(lPCBBoard, lPCBReuseBlocks);
                    // Runs after ArrangeNewItems, so rooms are sized from the components' bounding
                    // rectangles after they were moved, and it fills compsAddedNotInNewRooms that
                    // the condition below reads.
                    this.ArrangeNewRooms(lPCBReuseBlocks);
                    if (this.compsAddedNotInNewRooms.Count > 0 && this.existingPCBRooms.Count > 0)
                    {
                        // Filled by FindExistingCompsInRoomsToUpdate; the bool for each id is what
                        // UnLockExistingComponents writes back through SetState_Moveable.
                        Dictionary<string, bool> lExistingCompsMap = new Dictionary<string, bool>(); //component id and moveable
                        List<string> lRoomsToUpdate = new List<string>(); //room unique ids
                        try
                        {
                            GetExistingPCBRoomsToUpdate(lRoomsToUpdate);
                            if (lRoomsToUpdate.Count > 0)
                            {
                                FindExistingCompsInRoomsToUpdate(lPCBBoard, lRoomsToUpdate, lExistingCompsMap);
                                if (lExistingCompsMap.Count > 0)
                                {
                                    LockExistingComponents(lExistingCompsMap); //existing comps are locked so that they are not exchanged with added comps
                                }
                                // The inner finally restores the moveable flags even if
                                // ArrangeComponents throws, so existing components are not left
                                // locked.
                                try
                                {
                                    ArrangeNewComponentsInRoomsToUpdate(lRoomsToUpdate);
                                }
                                finally
                                {
                                    if (lExistingCompsMap.Count > 0)
                                    {
                                        UnLockExistingComponents(lExistingCompsMap);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            lRoomsToUpdate = null;
                            lExistingCompsMap = null;
                        }
                    }
                }
                lPCBBoard = null;
            }
            finally
            {
                DataModel.EndRead();
            }
            // base.ECO_End runs only after the read lock has been released in the finally above.
            base.ECO_End();
            //Smart Endecos opens the document in the editor; if it is missing from the editor, the Undo call etc. don't work.
            this.OpenAndFocusDocument();
        }

        /// <summary>
        /// ECO_AddObject is fired by the data model of the APIs to enable customized actions depending on the
        /// added object.
        /// </summary>
        /// <param name="mode">The mode used for the add.</param>
        /// <param name="referenceObject">The object being added.</param>
        /// <returns></returns>
        public override bool ECO_AddObject(RT_Workspace.TECO_Mode mode, RT_Workspace.IDMObject referenceObject)
        {
            // Post-processing runs after the base add and neither hook changes the returned value;
            // pre-processing only returns true.
            ECO_AddObject_PreProcess(mode, referenceObject);
            bool lReturn = base.ECO_AddObject(mode, referenceObject);
            ECO_AddObject_PostProcess(mode, referenceObject);
            return lReturn;
        }

        public bool ECO_AddObject_PreProcess(RT_Workspace.TECO_Mode mode, RT_Workspace.IDMObject referenceObject)
        {
            return true;
        }

        public bool ECO_AddObject_PostProcess(RT_Workspace.TECO_Mode mode, RT_Workspace.IDMObject referenceObject)
        {
            // Dispatches on the data-model kind: parts, rooms and reuse blocks are recorded for
            // ECO_End, any other kind or a null object is ignored, and the result is true in every
            // case.
            if (referenceObject != null)
            {
                switch (referenceObject.DM_ObjectKind())
                {
                    case RT_Workspace.TWorkspaceObjectId.eIdPart:
                        ECO_PostProcess_Add_Component(mode, (RT_Workspace.IComponent)referenceObject);
                        break;
                    case RT_Workspace.TWorkspaceObjectId.eIdRoom:
                        ECO_PostProcess_Add_Room(mode, (RT_Workspace.IRoom)referenceObject);
                        break;
                    case RT_Workspace.TWorkspaceObjectId.eIdReuseBlock:
                        ECO_PostProcess_Add_ReuseBlock(mode, (RT_Workspace.IReuseBlock)referenceObject);
                        break;
                    default: break;
                }
            }
            return true;
        }

        /// <summary>
        /// Called after add objects to help take action specific to Component additions. Checks if the Component is being
        /// added during Incremental ECO, and adds it to the ComponentsAddedDuringECO list.
        /// </summary>
        /// <param name="mode">Mode used for add - is the eCOM_AddObjectMode_IncrementalECO)</param>
        /// <param name="aComponent">Component for which add is being done</param>
        /// <returns></returns>
        public bool ECO_PostProcess_Add_Component(RT_Workspace.TECO_Mode mode, RT_Workspace.IComponent aComponent)
        {
            // Only eECO_PerformAction records anything, other modes return false. Entries are
            // keyed by the external part handle, components with an empty handle are dropped, and
            // for a repeated handle the first component stays.
            if (mode == RT_Workspace.TECO_Mode.eECO_PerformAction)
            {
                string lPCBHandle = aComponent.DM_ExternalPartHandle();
                if (!string.IsNullOrEmpty(lPCBHandle))
                {
                    if (!this.ComponentsAddedDuringECO.ContainsKey(lPCBHandle))
                        this.ComponentsAddedDuringECO.Add(lPCBHandle, aComponent);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Called after add objects to help take action specific to Reuse Block additions. Checks if the Reuse Block is being
        /// added during Incremental ECO, and adds it to the ReuseBlocksAddedDuringECO list.
        /// </summary>
        /// <param name="aMode">Mode used for add - is the eCOM_AddObjectMode_IncrementalECO)</param>
        /// <param name="aReuseBlock">ReuseBlock for which add is being done</param>
        /// <remarks>Only for PCB </remarks>
        /// <returns></returns>
        public bool ECO_PostProcess_Add_ReuseBlock(RT_Workspace.TECO_Mode aMode, RT_Workspace.IReuseBlock aReuseBlock)
        {
            // Other modes return true without recording. The indexer keys by block id, so a later
            // block with the same id replaces the earlier one.
            if (aMode != RT_Workspace.TECO_Mode.eECO_PerformAction)
            {
                return true;
            }
            fReuseBlocksAddedDuringECO[aReuseBlock.DM_BlockID()] = aReuseBlock;
            return true;
        }

        /// <summary>
        /// Adds to RoomsAddedDuringECO list if the Room (PCB Rule object) is being added via Incremental ECO
        /// </summary>
        /// <param name="mode">Add mode - is eCOM_AddObjectMode_IncrementalECO for ECO</param>
        /// <param name="aRoom">Room (PCB Rule) being processed</param>
        /// <returns></returns>
        public bool ECO_PostProcess_Add_Room(RT_Workspace.TECO_Mode mode, RT_Workspace.IRoom aRoom)
        {
            // Keyed by the room object with its PCB handle as value; rooms without a handle and
            // repeats are skipped, and every mode returns true.
            if (mode == RT_Workspace.TECO_Mode.eECO_PerformAction)
            {
                string lPCBHandle = aRoom.DM_PcbHandle();
                if (!string.IsNullOrEmpty(lPCBHandle)) {
                    if (!this.RoomsAddedDuringECO.ContainsKey(aRoom))
                        this.RoomsAddedDuringECO.Add(aRoom, lPCBHandle);
                }
            }
            return true;
        }

        /// <summary>
        /// Notification message from Melnotro Designer.
        /// 
        /// Tell DataModel that this assistant needs compiling.
        /// 
        /// Pay attention to messages that tell what AD document has changed. Mark the corresponding assistant document
        /// 
        /// as dirty.
        /// 
        /// </summary>
        public override void DocumentPropertiesChanged(string fullPath)
        {
            // Takes a write lock, unlike the read locks used elsewhere, and calls DocumentChanged
            // only when the path resolves to a board; other paths are ignored.
            if (DataModel != null) {
                this.DataModel.BeginWrite();
                try
                {
                    if (this.DataModel.FindDocumentInterfaceByPath(fullPath, out object lDoc))
                    {
                        RT_PCB.IPCB_Board lPCBBoard = lDoc as RT_PCB.IPCB_Board;
                        if (lPCBBoard != null)
                        {
                            this.DataModel.DocumentChanged(fullPath, lPCBBoard.GetState_UniqueId());
                        }
                    }
                }
                finally
                {
                    this.DataModel.EndWrite();
                }
            }
        }

        /// <summary>
        /// Load a PCB document from its file path. Assigns DataModel and PCBEntity etc.
        /// </summary>
        /// <returns>Success as bool</returns>
        protected override bool LoadPCBDocument()
        {
            // Returns false when the file is missing in storage, when no PCB server is available
            // even after trying to start one, or when there is no data model.
            bool lDocumentLoaded = false;
            if (this.IsMissingInStorage) { return lDocumentLoaded; }

            if (PCB.GlobalVars.PCBServer == null)
            {
                DXP.GlobalVars.Client.StartServer("PCB"); // try to give better performance when the Melnotro Designer API settings use an external server                  
                if (PCB.GlobalVars.PCBServer == null)
                {
                    return lDocumentLoaded;
                }
            }

            if (DataModel == null) { return lDocumentLoaded; }
            this.DataModel.BeginRead();
            try
            {
                RT_PCB.IPCB_Board lPCBBoard = null;
                bool lFoundInDataModel = false;
                // A board already known by DocumentID is reused only if its file name matches
                // FullPath under SameText; a DocumentID pointing at a board with another file name
                // makes the document load again by path.
                if (!string.IsNullOrEmpty(this.DocumentID))
                {
                    if (this.DataModel.SupportsDocumentInterface(this.DocumentID, out object lDoc))
                    {
                        lPCBBoard = lDoc as RT_PCB.IPCB_Board;
                        if (lPCBBoard != null)
                        {
                            lFoundInDataModel = DXP.StringUtils.SameText(lPCBBoard.GetState_FileName(), this.FullPath);
                        }
                    }
                }
                if (!lFoundInDataModel)
                {
                    // The direct cast throws InvalidCastException if a non-board object comes
                    // back; a null result just yields false.
                    lPCBBoard = (RT_PCB.IPCB_Board)DataModel.LoadDocumentByPath(this.FullPath);
                }

                lDocumentLoaded = lPCBBoard != null;
                if (lDocumentLoaded)
                {
                    // On success the board's unique id is handed to TrySetDocumentID and
                    // CreatePCBEntity runs on the same board.
                    this.TrySetDocumentID(lPCBBoard.GetState_UniqueId());
                    this.CreatePCBEntity(lPCBBoard);
                }
            }
            finally
            {
                DataModel.EndRead();
            }
            return lDocumentLoaded;
        }

        /// <summary>
        /// Mark sub-parts with reuse block property if they are part of a reuse block.
        /// </summary>
        private void BuildReusedComponents()
        {
            // Returns null when the union index is 0 or maps to no block; otherwise wraps the
            // component, reads its Component.SnippetUniqueID parameter and appends it to the
            // block's ReuseComponents. A dissolved block still gets the entry, but the component
            // is then not flagged IsPartOfReuseBlock.
            ReuseComponent CheckAddReuseComponent(FullComponent aComponent, int aUnionIndex, Dictionary<int, ReuseBlock> aUnionToReuseBlock)
            {
                if (aUnionIndex == 0)
                {
                    return null;
                }
                if (!aUnionToReuseBlock.TryGetValue(aUnionIndex, out ReuseBlock lReuseBlock))
                {
                    return null;
                }

                ReuseComponent lReuseComponent = new ReuseComponent(OwnerDocument);
                try
                {
                    lReuseComponent.Component = aComponent;
                    lReuseComponent.SnippetComponentUniqueID = aComponent.GetStringParameterValue("Component.SnippetUniqueID");
                    lReuseBlock.ReuseComponents.Add(lReuseComponent);
                }
                catch
                {
                    lReuseComponent = null;
                    throw;
                }

                if (!lReuseBlock.IsDissolved)
                {
                    aComponent.IsPartOfReuseBlock = true;//only needed to mark parent component
                }
                return lReuseComponent;

            }

            // Used when the component's own union index matches no block: tries each sub-part's
            // union index in order and stops at the first match, so a component joins at most one
            // block this way.
            void CheckAddBySubParts(FullComponent aComponent, Dictionary<int, ReuseBlock> aUnionToReuseBlock)
            {
                for (int lInd = 0, lCount = aComponent.SubParts.Count; lInd < lCount; lInd++)
                {
                    WS_Interfaces.IWSM_PcbEntity lPcbEntity = ((Part)(aComponent.SubParts[lInd])).PCBEntity;
                    if (lPcbEntity != null &&
                        CheckAddReuseComponent(aComponent, lPcbEntity.GetUnionIndex(), aUnionToReuseBlock) != null) { break; }
                }
            }
            // With no reuse blocks there is nothing to mark.
            if (ReuseBlocks.Items.Count == 0)
            {
                return;
            }
            // Maps every union id of every block to that block; Dictionary.Add throws
            // ArgumentException if two blocks list the same union id.
            Dictionary<int, ReuseBlock> lUnionToReuseBlock = new Dictionary<int, ReuseBlock>(ReuseBlocks.Items.Count);
            for (int lInd = 0, lCount = ReuseBlocks.Items.Count; lInd < lCount; lInd++)
            {
                var reuseBlock = (PCBReuseBlock)(ReuseBlocks.Items[lInd]);
                foreach (var unionId in reuseBlock.UnionIDs)
                {
                    lUnionToReuseBlock.Add(unionId, (ReuseBlock)reuseBlock);
                }
            }

            // Each component with a PCB entity is matched by its own union index first, then
            // through its sub-parts; components without an entity are skipped.
            for (int lInd = 0, lCount = Components.Count; lInd < lCount; lInd++)
            {
                FullComponent lPCBComponent = (FullComponent)(Components[lInd]);
                WS_Interfaces.IWSM_PcbEntity lPcbEntity = (lPCBComponent.PCBEntity);
                if (lPcbEntity != null)
                {
                    if (CheckAddReuseComponent(lPCBComponent, lPcbEntity.GetUnionIndex(), lUnionToReuseBlock) == null)
                    {
                        CheckAddBySubParts(lPCBComponent, lUnionToReuseBlock);
                    }
                }
            }
        }

        public void GetSnapGrids()
        {
            // Without a PCB entity the grid keeps its previous values; sizes are rounded to the
            // nearest integer, e.g. 1249.6 becomes 1250.
            if (PCBEntity == null) { return; }
            var lEntity = (DocumentPCBEntity)PCBEntity;
            this.gridX = (int)Math.Round(lEntity.SnapGridSizeX);
            this.gridY = (int)Math.Round(lEntity.SnapGridSizeY);
        }

        /// <summary>
        /// Process to register added components that were not located/added
        /// </summary>
        public bool CheckComponentsAdded()
        {
            // Collects the long descriptor of every entry whose key is empty, once per distinct
            // descriptor.
            Dictionary<string, string> compsNotFound = new Dictionary<string, string>();
            try
            {
                foreach (KeyValuePair<string, RT_Workspace.IComponent> kvp in this.ComponentsAddedDuringECO)
                {
                    if (string.IsNullOrEmpty(kvp.Key))
                    {
                        string lCompString = kvp.Value.DM_LongDescriptorString();
                        if (!compsNotFound.ContainsKey(lCompString))
                            compsNotFound.Add(lCompString, string.Empty);
                    }
                }
                // Errors are reported only for 1 to 9 distinct components; with 10 or more nothing
                // is reported, and the result is true either way.
                if (compsNotFound.Count > 0 && compsNotFound.Count < 10)
                {
                    foreach (string lCompString in compsNotFound.Keys)
                    {
                        this.Message_Error("Add Component", "Component Not Found : " + lCompString);
                    }
                    return true;
                }
            }
            finally
            {
                compsNotFound = null;
            }
            return true;
        }

        /// <summary>
        /// Process to add any new comps at location next to the existing design.
        /// </summary>
        /// <param name="aPCBBoard">The currently worked PCB board</param>
        public void ArrangeNewItems(RT_PCB.IPCB_Board aPCBBoard, RT_PCB.IPCB_ReuseBlockList aPCBReuseBlocks)
        {
            // New items start ComponentSpacing right of the board's right edge, level with its y1;
            // a board rectangle with x2 = 10,000,000 and y1 = 0 gives an origin of (10,500,000,
            // 0).
            Basic.TCoordRect lPCBBoardRect = default;
            this.GetState_BoardRectangle(aPCBBoard, ref lPCBBoardRect);

            this.ArrangeNewItemsAt(aPCBBoard, lPCBBoardRect.x2 + ComponentSpacing, lPCBBoardRect.y1, aPCBReuseBlocks);
        }

        /// <summary>
        /// Process to add any new rooms in the PCB for the new components added.
        /// </summary>
        /// <param name="aPCBReuseBlocks"> The reuse blocks on the PCB board (only used when there is no plan to use the LogicalOwnerDocument on the part)</param>
        public void ArrangeNewRooms(RT_PCB.IPCB_ReuseBlockList aPCBReuseBlocks)
        {
            // For a confined component not added in this ECO, the rectangle of the reuse block
            // with the same union index stands in; without a block list or a matching block it
            // returns false and the component is skipped.
            bool TryGetReuseBlockBoundingRect(RT_PCB.IPCB_Component aPCBComp, out Basic.TCoordRect aBoundingRect)
            {
                aBoundingRect = default;
                if (aPCBReuseBlocks == null) { return false; }
                var lReuseBL = aPCBReuseBlocks.FindReuseBlockByUnionID(aPCBComp.GetState_UnionIndex());
                if (lReuseBL == null) { return false; }
                aBoundingRect = lReuseBL.BoundingRectangle();
                return true;
            }
            // Only rooms recorded during this ECO are resized, each around the components it
            // confines.
            if (this.RoomsAddedDuringECO.Count > 0)
            {
                if (DataModel == null) { return; }
                this.DataModel.BeginRead();
                RT_InterfaceListAdapter.IInterfaceListAdapter lAdapter = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
                // Unique ids of confined components that were counted into some room rectangle;
                // the finally block uses it to find added components left outside every new room.
                List<string> lCompsPresentInRooms = new List<string>();
                try
                {
                    foreach (RT_Workspace.IRoom lRoomInfo in this.RoomsAddedDuringECO.Keys)
                    {
                        if (lRoomInfo != null && this.DataModel.SupportsInterface(lRoomInfo.DM_PcbHandle(), out object lPrim))
                        {
                            RT_PCB.IPCB_ConfinementConstraint lPCBRoom = lPrim as RT_PCB.IPCB_ConfinementConstraint;
                            if (lPCBRoom != null)
                            {
                                lAdapter.Clear();
                                if (lPCBRoom.GetConfinedComponents(lAdapter.AsInterfaceList()))
                                {
                                    // A room that confines nothing keeps its rectangle.
                                    if (lAdapter.GetCount() == 0) { continue; }
                                    Basic.TCoordRect lUnionRect = default;
                                    // Seeded with x1, y1 at 999990000 and x2, y2 at 0 so that the
                                    // union with the first component rectangle within that range
                                    // takes its extents; lCnt keeps the untouched seed from being
                                    // applied.
                                    lUnionRect.x1 = 999990000;
                                    lUnionRect.y1 = 999990000;
                                    lUnionRect.x2 = 0;
                                    lUnionRect.y2 = 0;
                                    int lCnt = 0;
                                    for (int lInd = 0, lCount = lAdapter.GetCount(); lInd < lCount; lInd++)
                                    {
                                        RT_PCB.IPCB_Component lPCBComponent = lAdapter.Get(lInd) as RT_PCB.IPCB_Component;
                                        if (lPCBComponent != null)
                                        {
                                            Basic.TCoordRect lPCBCompRect = default;
                                            // Components added in this ECO use their own bounding
                                            // rectangle, looked up by handle; others use their
                                            // reuse block's rectangle or are skipped.
                                            if (this.ComponentsAddedDuringECO.TryGetValue(lPCBComponent.GetState_Handle(), out RT_Workspace.IComponent lComponent))
                                            {
                                                this.GetState_BoundingRectangleForPart(lComponent, ref lPCBCompRect);
                                            }
                                            else
                                            {
                                                if (!TryGetReuseBlockBoundingRect(lPCBComponent, out lPCBCompRect))
                                                {
                                                    continue;
                                                }
                                            }
                                            lUnionRect = Melnotro.Dxp.Interfaces.Extensions.Union(lUnionRect, lPCBCompRect);
                                            lCnt++;
                                            if (!lCompsPresentInRooms.Contains(lPCBComponent.GetState_UniqueId()))
                                                lCompsPresentInRooms.Add(lPCBComponent.GetState_UniqueId());
                                        }
                                    }
                                    if (lCnt > 0)
                                    {
                                        SetRoomBoundingRectForClass(lPCBRoom, ref lUnionRect);
                                    }
                                }
                            }
                        }
                    }
                    // Returning here skips the loop after this if block; the finally still runs
                    // and does its own leftover bookkeeping.
                    return;
                }
                finally
                {
                    this.DataModel.EndRead();
                    lAdapter = null;
                    // Each added component whose key is not in lCompsPresentInRooms is copied once
                    // into compsAddedNotInNewRooms; the check is skipped when as many ids were
                    // counted as there are added components.
                    if (lCompsPresentInRooms.Count < this.ComponentsAddedDuringECO.Count)
                    {
                        foreach (string lCompString in this.ComponentsAddedDuringECO.Keys)
                        {
                            if (!lCompsPresentInRooms.Contains(lCompString) && !this.compsAddedNotInNewRooms.ContainsKey(lCompString))
                            {
                                this.compsAddedNotInNewRooms.Add(lCompString, this.ComponentsAddedDuringECO[lCompString]);
                            }
                        }
                    }
                }
            }

            // Reached only when no rooms were added in this ECO: every added component then counts
            // as outside any new room.
            foreach (string lCompString in this.ComponentsAddedDuringECO.Keys)
            {
                if (!this.compsAddedNotInNewRooms.ContainsKey(lCompString))
                {
                    this.compsAddedNotInNewRooms.Add(lCompString, this.ComponentsAddedDuringECO[lCompString]);
                }
            }
        }

        /// <summary>
        /// For each existing room id that resolves to a rule, adds the rule's id once if any
        /// leftover added component lies in its first scope; empty keys and ids that do not resolve
        /// are skipped.
        /// </summary>
        private void GetExistingPCBRoomsToUpdate(List<string> aRoomsToUpdate)
        {
            if (DataModel == null) { return; }
            this.DataModel.BeginRead();
            try
            {
                foreach (string lRoomId in existingPCBRooms)
                {
                    if (this.DataModel.SupportsInterface(lRoomId, out object lPrim))
                    {
                        RT_PCB.IPCB_Rule lRule = lPrim as RT_PCB.IPCB_Rule;
                        if (lRule != null)
                        {
                            foreach (string lCompString in compsAddedNotInNewRooms.Keys)
                            {
                                if (string.IsNullOrEmpty(lCompString)) { continue; }
                                if (this.DataModel.SupportsInterface(lCompString, out object lObj))
                                {
                                    RT_PCB.IPCB_Component lComp = lObj as RT_PCB.IPCB_Component;
                                    if (lComp != null && lRule.Scope1Includes(lComp) && !aRoomsToUpdate.Contains(lRule.GetState_UniqueId()))
                                    {
                                        aRoomsToUpdate.Add(lRule.GetState_UniqueId());
                                    }
                                }
                            }
                        }
                    }
                }
                return;
            }
            finally
            {
                this.DataModel.EndRead();
            }
        }

        /// <summary>
        /// Sets each listed component unmovable under a read lock; a null or empty map does
        /// nothing, and ids that do not resolve to a component are skipped.
        /// </summary>
        private void LockExistingComponents(Dictionary<string, bool> aExistingCompsMap)
        {
            if (DataModel == null) { return; }
            if (aExistingCompsMap == null || aExistingCompsMap.Count == 0) { return; }
            this.DataModel.BeginRead();
            try
            {
                foreach (string lCompString in aExistingCompsMap.Keys)
                {
                    if (this.DataModel.SupportsInterface(lCompString, out object lObj))
                    {
                        RT_PCB.IPCB_Component lComp = lObj as RT_PCB.IPCB_Component;
                        if (lComp != null)
                        {
                            lComp.SetState_Moveable(false);
                        }
                    }
                }
                return;
            }
            finally
            {
                this.DataModel.EndRead();
            }
        }

        /// <summary>
        /// Writes back the stored flag for each id rather than true, so a component that was
        /// already unmovable before locking stays unmovable.
        /// </summary>
        private void UnLockExistingComponents(Dictionary<string, bool> aExistingCompsMap)
        {
            if (DataModel == null) { return; }
            if (aExistingCompsMap == null || aExistingCompsMap.Count == 0) { return; }
            this.DataModel.BeginRead();
            try
            {
                foreach (string lCompString in aExistingCompsMap.Keys)
                {
                    if (this.DataModel.SupportsInterface(lCompString, out object lObj))
                    {
                        RT_PCB.IPCB_Component lComp = lObj as RT_PCB.IPCB_Component;
                        if (lComp != null)
                        {
                            lComp.SetState_Moveable(aExistingCompsMap[lCompString]);
                        }
                    }
                }
                return;
            }
            finally
            {
                this.DataModel.EndRead();
            }
        }

        /// <summary>
        /// Asks each room id that resolves to a confinement constraint to arrange its components;
        /// other ids are skipped.
        /// </summary>
        private void ArrangeNewComponentsInRoomsToUpdate(List<string> aRoomsToUpdate)
        {
            if (DataModel == null) { return; }
            if (aRoomsToUpdate == null || aRoomsToUpdate.Count == 0) { return; }
            this.DataModel.BeginRead();
            try
            {
                foreach (string lRoomId in aRoomsToUpdate)
                {
                    if (this.DataModel.SupportsInterface(lRoomId, out object lPrim))
                    {
                        RT_PCB.IPCB_ConfinementConstraint lPCBRoom = lPrim as RT_PCB.IPCB_ConfinementConstraint;
                        if (lPCBRoom != null)
                        {
                            lPCBRoom.ArrangeComponents();
                        }
                    }
                }
                return;
            }
            finally
            {
                this.DataModel.EndRead();
            }
        }

        #region Messages functions
        private void AddMessage(string messageClass, string messageText, int imageIndex)
        {
            // Posts to the workspace message manager with a fixed source label and only the file
            // name of this document, not its full path.
            EDP.GlobalVars.EDPWorkspace.DM_MessagesManager().AddMessage(
                messageClass, messageText, "Advanced PCB",
                System.IO.Path.GetFileName(this.FileName),
                string.Empty, string.Empty, imageIndex, false, string.Empty, string.Empty);
        }

        private void Message_Error(string messageClass, string messageText)
        {
            // Errors carry the error marker image index.
            this.AddMessage(messageClass, messageText, Images.Consts.cImageIndexMarker_Error);
        }
        #endregion

        #region Main functions
        /// <summary>
        /// Arrange parts or rooms next to the current design at the given x and y distances.
        /// </summary>
        /// <param name="aPCBBoard">The currently worked PCB board</param>
        public void ArrangeNewItemsAt(RT_PCB.IPCB_Board aPCBBoard, int aOriginX, int aOriginY, RT_PCB.IPCB_ReuseBlockList aPCBReuseBlocks)
        {
            // Destroys every temporary group collected for one document, called once ArrangeGroups
            // has moved them.
            void DeletePCBObjects(List<RT_PCB.IPCB_Primitive> aObjectsToDelete)
            {
                for (int lInd = 0, lCount = aObjectsToDelete.Count; lInd < lCount; ++lInd)
                {
                    RT_PCB.IPCB_Primitive lPCBObjectHandle = aObjectsToDelete[lInd];
                    PCB.GlobalVars.PCBServer.DestroyPCBObject(ref lPCBObjectHandle);
                    lPCBObjectHandle = null;
                }
            }

            // Chooses the document a new reuse block is grouped under: the logical owner of its
            // first reuse component, else its owner document when that is not physical, else the
            // project's top-level logical document; null when none applies, and such blocks are
            // left out of arrangement.
            RT_Workspace.IDocument FindRBDocument(RT_Workspace.IReuseBlock aReuseBlock)
            {
                if (aReuseBlock.DM_GetReuseComponentCount() > 0)
                {
                    return aReuseBlock.DM_GetReuseComponentByIndex(0).DM_Component().DM_LogicalOwnerDocument();
                }

                var document = aReuseBlock.DM_OwnerDocument();
                if (document == null)
                    return null;

                if (!document.DM_IsPhysicalDocument())
                {
                    return document;
                }
                else
                     if (document.DM_Project() != null)
                {
                    return document.DM_Project().DM_TopLevelLogicalDocument();
                }
                else
                {
                    return null;
                }
            }

            //Document-to-(part,reuse) map. Documents are required for spatial sort. Parts are sorted with that.
            //Reuse blocks are simpler, so that they can directly be added to arrangement lists.
            var targetDocumentList = new Dictionary<RT_Workspace.IDocument, (List<RT_Workspace.IPart>, List<RT_Workspace.IReuseBlock>)>();
            // Builds a new group of every free primitive, on any layer, whose union index equals
            // aUnionIndex and whose kind is in lGroupKinds, so the whole union moves as one group;
            // the caller queues it for DeletePCBObjects.
            RT_PCB.IPCB_GroupEx TryCreateUnionGroup(int aUnionIndex)
            {
                var lGroupKinds = new HashSet<RT_PCB.TObjectId>()
                {
                    RT_PCB.TObjectId.eTrackObject,
                    RT_PCB.TObjectId.eArcObject,
                    RT_PCB.TObjectId.ePadObject,
                    RT_PCB.TObjectId.eViaObject,
                    RT_PCB.TObjectId.eFillObject,
                    RT_PCB.TObjectId.eRegionObject,
                    RT_PCB.TObjectId.eTextObject,
                    RT_PCB.TObjectId.eConnectionObject,
                    RT_PCB.TObjectId.ePolyObject,
                    RT_PCB.TObjectId.eComponentObject,
                    RT_PCB.TObjectId.eComponentBodyObject
                };

                RT_PCB.IPCB_GroupEx lUnionGroup = PCB.GlobalVars.PCBServer.CreatePCBGroup();

                // The iterator is destroyed in finally, so a throw while scanning still releases
                // it.
                RT_PCB.IPCB_BoardIterator lIterator = aPCBBoard.BoardIterator_Create();
                try
                {
                    lIterator.SetState_FilterAll();
                    lIterator.AddFilter_AllLayers();
                    lIterator.AddFilter_Method(RT_PCB.TIterationMethod.eProcessFree);
                    RT_PCB.IPCB_Primitive lPrimitive = lIterator.FirstPCBObject();
                    while (lPrimitive != null)
                    {
                        if (aUnionIndex == lPrimitive.GetState_UnionIndex() &&
                            lGroupKinds.Contains(lPrimitive.GetState_ObjectID()))
                        {
                            lUnionGroup.RegisterWithGroupWarehouse(lPrimitive);
                        }

                        lPrimitive = lIterator.NextPCBObject();
                    }
                }
                finally
                {
                    aPCBBoard.BoardIterator_Destroy(ref lIterator);
                    lIterator = null;
                }

                lUnionGroup.SetState_XSizeYSize(); //Safe to use on a root group
                return lUnionGroup;
            }

            //Paranoia: I've seen targetPartsList being modified while enumerating.
            //lock is not used because editor should not give any writing events while the editor engine is executing ECO_End.
            void FillPrimitivesFromParts(List<RT_Workspace.IPart> aParts, List<RT_PCB.IPCB_Group> aPrimitives, List<RT_PCB.IPCB_Primitive> aObjectsToDelete)
            {
                // Each part resolved by its external handle to a PCB group is added. A part in a
                // union (index not 0) is replaced by a union group made once per index and queued
                // for deletion, and later parts of that union are skipped, so the union moves
                // once. Parts with index 0 are added as themselves and are not deleted.
                if (DataModel == null) { return; }
                Dictionary<int, RT_PCB.IPCB_Group> lUnionPrimitives = new Dictionary<int, RT_PCB.IPCB_Group>();
                try
                {
                    foreach (RT_Workspace.IPart lPart in aParts)
                    {
                        if (this.DataModel.SupportsInterface(lPart.DM_ExternalPartHandle(), out object lObj))
                        {
                            RT_PCB.IPCB_Group lPCBGroup = lObj as RT_PCB.IPCB_Group;
                            if (lPCBGroup != null)
                            {
                                int lUnionIndex = lPCBGroup.GetState_UnionIndex();
                                if (lUnionIndex != 0)
                                {
                                    if (lUnionPrimitives.ContainsKey(lUnionIndex))
                                    {
                                        continue;
                                    }
                                    lPCBGroup = TryCreateUnionGroup(lUnionIndex);
                                    if (lPCBGroup == null)
                                    {
                                        continue;
                                    }
                                    aObjectsToDelete.Add(lPCBGroup);
                                    lUnionPrimitives.Add(lUnionIndex, lPCBGroup);
                                }
                                aPrimitives.Add(lPCBGroup);
                            }
                        }
                    }
                    return;
                }
                finally
                {
                    lUnionPrimitives = null;
                }
            }

            // Linear search over the board's reuse blocks for the first whose source unique id
            // matches the block id under SameText; null if none does.
            RT_PCB.IPCB_ReuseBlock FindPCBReuseBlock(RT_Workspace.IReuseBlock aReuseBlock)
            {
                for (int lInd2 = 0, lCount2 = aPCBReuseBlocks.Count(); lInd2 < lCount2; lInd2++)
                {
                    RT_PCB.IPCB_ReuseBlock lPCBBlockHandle = aPCBReuseBlocks.GetReuseBlockByIndex(lInd2);
                    //0007191: Allow multiple reuse blocks of the same source.
                    //While different reuse blocks don't have any other identification, they will be sorted by the index attribute regardless, which is atleast in a predictable sequence.
                    if (DXP.StringUtils.SameText(lPCBBlockHandle.GetSourceUniqueID(), aReuseBlock.DM_BlockID()))
                    {
                        return lPCBBlockHandle;
                    }
                }
                return null;
            }

            void FillPrimitivesFromReuseBlocks(RT_Workspace.IDocument aLogicalOwnerDocument, List<RT_Workspace.IReuseBlock> aReuseBlocks, List<RT_PCB.IPCB_Group> aGroupList, List<RT_PCB.IPCB_Primitive> aObjectsToDelete)
            {
                // Each block found on the board becomes a group through ToGroup, queued for
                // deletion after arrangement; blocks not found are skipped.
                foreach (RT_Workspace.IReuseBlock lReuseBlock in aReuseBlocks)
                {
                    RT_PCB.IPCB_ReuseBlock lPCBBlockHandle = FindPCBReuseBlock(lReuseBlock);
                    if (lPCBBlockHandle != null)
                    {
                        RT_PCB.IPCB_GroupEx lGroup = lPCBBlockHandle.ToGroup();
                        aObjectsToDelete.Add(lGroup);
                        lGroup.SetState_XSizeYSize(); //Safe to use on a root group
                        aGroupList.Add(lGroup);
                    }
                }
            }

            void ProcessNewItemsInDocument(RT_Workspace.IDocument document, List<RT_Workspace.IPart> aParts, List<RT_Workspace.IReuseBlock> aReuseBlocks)
            {
                // A document with neither list does nothing. Parts are spatially sorted only when
                // the document is known, and parts are laid out before reuse blocks in the same
                // rows.
                if (aParts == null && aReuseBlocks == null)
                {
                    return;
                }

                if (document != null && aParts != null)
                {
                    // Now order the parts
                    SpatiallySortGroup(document, aParts);
                }

                List<RT_PCB.IPCB_Group> lGroups = new List<RT_PCB.IPCB_Group>(); //Using existing PCB persistance groups, or creating separate groups for union queering.
                try
                {
                    List<RT_PCB.IPCB_Primitive> lObjectsToDelete = new List<RT_PCB.IPCB_Primitive>(); //This takes ownership of the Persistance Groups and any Union Groups
                    try
                    {
                        if (aParts != null)
                        {
                            FillPrimitivesFromParts(aParts, lGroups, lObjectsToDelete);
                        }
                        // Reuse blocks need the board's block list and a document; otherwise only
                        // parts are arranged.
                        if (aPCBReuseBlocks != null && aReuseBlocks != null && document != null)
                        {
                            FillPrimitivesFromReuseBlocks(document, aReuseBlocks, lGroups, lObjectsToDelete);
                        }

                        // aOriginX and aOriginY are the outer method's parameters captured by this
                        // local function; ArrangeGroups advances aOriginY, so the next document's
                        // rows start below this one's while X starts again at the same value.
                        ArrangeGroups(ref aOriginX, ref aOriginY, lGroups);
                        DeletePCBObjects(lObjectsToDelete); //Destroy handles for copies why let their strong references go.
                    }
                    finally
                    {
                        lObjectsToDelete = null;
                    }
                }
                finally
                {
                    lGroups = null;
                }
            }

            //In a BOM document, reuse blocks are not visible. Instead, a component may contain unionized components, with both of them having reused components as logical owner.
            //Below the ReuseBlockLists contain document, and they are filled as like component lists.
            void CollectParts()
            {
                // Groups every added component under its logical owner document; a new entry gets
                // a parts list and a null reuse-block list.
                foreach (RT_Workspace.IComponent lPart in ComponentsAddedDuringECO.Values)
                {
                    var targetDocument = lPart.DM_LogicalOwnerDocument();

                    //This is the list where the parts are added. It may contain existing components or part of reuse blocks that were created.
                    if (!targetDocumentList.TryGetValue(targetDocument, out (List<RT_Workspace.IPart>, List<RT_Workspace.IReuseBlock>) lTargetParts))
                    {
                        lTargetParts = (new List<RT_Workspace.IPart>(), null);
                        targetDocumentList[targetDocument] = lTargetParts;
                    }

                    // Item1 holds a list reference, so adding through the local tuple copy changes
                    // the list stored in the dictionary.
                    lTargetParts.Item1.Add(lPart);
                }
            }

            void CollectReuseBlocks()
            {
                //When a reuse block is added to a PCB, its Logical Owner Document is always the ownerdocument or what the BlockRule has set. It is not an assembly variant or whatever.
                //For this document, all reuse blocks are arranged close to each other, so they could be exchanged to update.
                foreach (RT_Workspace.IReuseBlock lPart in fReuseBlocksAddedDuringECO.Values)
                {
                    // Blocks whose document cannot be resolved are dropped.
                    var rbDocument = FindRBDocument(lPart);
                    if (rbDocument != null)
                    {
                        //This is the list where the parts are added. It may contain existing components or part of reuse blocks that were created.
                        if (!targetDocumentList.TryGetValue(rbDocument, out (List<RT_Workspace.IPart>, List<RT_Workspace.IReuseBlock>) lTargetParts))
                        {
                            // The tuple is a value type: after Item2 is set on the local copy it
                            // has to be written back into the dictionary or the new list is lost.
                            // A document known only through reuse blocks keeps a null parts list.
                            lTargetParts = default;
                            targetDocumentList[rbDocument] = lTargetParts;
                        }
                        if (lTargetParts.Item2 == null)
                        {
                            lTargetParts.Item2 = new List<RT_Workspace.IReuseBlock>();
                            targetDocumentList[rbDocument] = lTargetParts;
                        }

                        lTargetParts.Item2.Add(lPart);
                    }
                }
            }

            // Parts are collected before reuse blocks, and reuse blocks only when the board
            // provides a block list.
            try
            {
                CollectParts();
                if (aPCBReuseBlocks != null)
                {
                    CollectReuseBlocks();
                }

                // Documents are arranged in sorted order: designator path, then instance name,
                // instance path and full path, then document id; when either key is null the
                // comparison stays 0.
                var documentKVPs = targetDocumentList.ToArray();
                Array.Sort(documentKVPs, System.Collections.Generic.Comparer<KeyValuePair<RT_Workspace.IDocument, (List<RT_Workspace.IPart>, List<RT_Workspace.IReuseBlock>)>>.Create((left, right) =>
                {
                    //Ordering by designator path can be considered a sorting issue.
                    var lDelphiSort = CompareDocumentsByDesignatorPath(left.Key, right.Key);
                    //Technically also InstanceID would be available by checking component.DM_Source()<name of this document>
                    if (lDelphiSort == 0 && left.Key != null && right.Key != null)
                    {
                        //Fall back to sorting by document ID.
                        lDelphiSort = DXP.StringUtils.CompareText(left.Key.DM_DocumentID(), right.Key.DM_DocumentID());
                    }

                    return lDelphiSort;
                }));

                foreach (var part in documentKVPs)
                {
                    // Each document's parts and blocks are arranged in turn, continuing from the
                    // origin left by the previous document.
                    ProcessNewItemsInDocument(part.Key, part.Value.Item1, part.Value.Item2);
                }
            }
            finally
            {
                targetDocumentList = null;
            }
        }

        private void GetState_BoundingRectangleForPart(RT_Workspace.IPart part, ref Basic.TCoordRect aBR)
        {
            // Leaves aBR as passed in when there is no data model or the handle does not resolve
            // to a component.
            if (this.DataModel != null && this.DataModel.SupportsInterface(part.DM_ExternalPartHandle(), out object lObj))
            {
                RT_PCB.IPCB_Component lPart = lObj as RT_PCB.IPCB_Component;
                if (lPart != null)
                {
                    aBR = lPart.BoundingRectangle();
                }
            }
        }

        public void SetRoomBoundingRectForClass(RT_PCB.IPCB_ConfinementConstraint iRoom, ref Basic.TCoordRect newBR)
        {
            // Grows the rectangle by 50000 on every side and snaps outward, lower-left down and
            // upper-right up; with a grid of 10000, x1 = 1,234,567 becomes 1,184,567 then
            // 1,180,000, and x2 = 2,345,678 becomes 2,395,678 then 2,400,000.
            newBR.x1 = GridDown(newBR.x1 - 50000, this.gridX);
            newBR.y1 = GridDown(newBR.y1 - 50000, this.gridY);
            newBR.x2 = GridUp(newBR.x2 + 50000, this.gridX);
            newBR.y2 = GridUp(newBR.y2 + 50000, this.gridY);

            // A room not found by FindAllPCBRooms is reported and its rectangle on the board is
            // left unchanged.
            if (!this.allPCBRooms.Contains(iRoom.GetState_UniqueId()))
            {
                this.Message_Error("Arrange Components in Room", "Room Not Found");
                return;
            }
            // Set the position and size of the room rectangle
            if (iRoom != null)
            {
                // The rectangle is set between BeginModify and EndModify, with EndModify in
                // finally so it runs even if the set throws.
                iRoom.BeginModify();
                try
                {
                    iRoom.SetState_BoundingRectangle(newBR);
                }
                finally
                {
                    iRoom.EndModify();
                }
            }
        }

        /// <summary>
        /// Routine to sort parts
        /// </summary>
        /// <param name="document"> The document from which the parts are being exchanged. The originating variant.</param>
        /// <param name="targetPartList">List of comps to sort</param>
        private static void SpatiallySortGroup(RT_Workspace.IDocument document, List<RT_Workspace.IPart> targetPartList)
        {
            // Reorders the caller's list in place, across then down by part position, because that
            // list is the one held in the document map; a null result keeps the old order.
            List<RT_Workspace.IPart> lList = SpatialUtils.OrderPartsByPosition(document, targetPartList, RT_Workspace.TSortOrder.eAcrossThenDown, RT_Workspace.TSortLocation.aslPart, false);
            if (lList != null)
            {
                targetPartList.Clear();
                targetPartList.AddRange(lList);
                lList = null;
            }
        }

        /// <summary>
        /// Routine to arrange parts beside each other
        /// </summary>
        /// <param name="aRefX">X location to place parts</param>
        /// <param name="aRefY">Y location to place parts</param>
        /// <param name="targetGroupList">List of comps to place</param>
        public void ArrangeGroups(ref int aRefX, ref int aRefY, List<RT_PCB.IPCB_Group> targetGroupList)
        {
            // Lays groups left to right from (aRefX, aRefY), ComponentSpacing apart, starting a
            // new row once X passes 999990000; on return aRefY lies below the last row and aRefX
            // is unchanged. Component groups wider than tall are turned 90 degrees first.
            if (targetGroupList.Count <= 0) { return; }

            this.RotateComponentsToVertical(targetGroupList);

            //Actual arrangement loop.
            int lRowX = aRefX;
            int lRowY = aRefY;
            // Step to the next row: added to lRowY when a row wraps and to aRefY at the end.
            int aHeight = 0;
            for (int lInd = 0, lCount = targetGroupList.Count; lInd < lCount; ++lInd)
            {
                Basic.TCoordRect tempRect;
                RT_PCB.IPCB_Group lGroup = targetGroupList[lInd];
                // BeginModify is applied before any change, and the matching EndModify pass sits
                // in the finally below so it runs even if positioning throws.
                rm(lGroup, (RT_PCB.IPCB_Primitive aPrimitive) => { aPrimitive.BeginModify(); });
                try
                {
                    if (lGroup.GetState_ObjectID() == RT_PCB.TObjectId.eComponentObject) //Only set the designator position for the regular routing components, not for union sub-components.
                    {
                        AutoPositionDesignatorAndComment((RT_PCB.IPCB_Component)lGroup); //Notice that if sub-objects were moved, the designator must be readjusted to the new location.
                    }

                    //Get object extents
                    tempRect = lGroup.BoundingRectangle();

                    if (aHeight < Melnotro.Dxp.Interfaces.Extensions.Width(tempRect))
                    {
                        aHeight = Melnotro.Dxp.Interfaces.Extensions.Height(tempRect) + ComponentSpacing;
                    }
                    // The offset from the rectangle's lower-left corner to the group's location
                    // keeps the left edge on lRowX: location x 1,200 with x1 1,000 gives offset
                    // 200, so for lRowX 5,000 the group moves to 5,200 and its edge lands at
                    // 5,000, before GridUp moves it right by less than one grid step.
                    int lOffsetX = lGroup.GetState_XLocation() - tempRect.x1;
                    int lOffsetY = lGroup.GetState_YLocation() - tempRect.y1;

                    RT_PCB.TCoordPoint lObjGridPos = default;
                    lObjGridPos.x = GridUp(lRowX + lOffsetX, this.gridX);
                    lObjGridPos.y = GridUp(lRowY + lOffsetY, this.gridY);

                    //Move the group
                    lGroup.MoveToXY(lObjGridPos.x, lObjGridPos.y);
                    lGroup.SetState_XSizeYSize(); //Safe to call on v5 group
                }
                finally
                {
                    rm(lGroup, (RT_PCB.IPCB_Primitive aPrimitive) => { aPrimitive.EndModify(); });
                }
                // From lRowX 1,000,000, a group 200,000 wide makes the next group start at
                // 1,700,000.
                lRowX += Melnotro.Dxp.Interfaces.Extensions.Width(tempRect) + ComponentSpacing;
                if (lRowX > 999990000)
                {
                    lRowX = aRefX;
                    lRowY += aHeight;
                    aHeight = 0;
                }
            }
            aRefY = lRowY + aHeight;
        }

        /// <summary>
        /// Alphanumeric comparison of designator paths, with instance name, instance path and full
        /// path as tie breakers; returns 0 if either document is null.
        /// </summary>
        private static int CompareDocumentsByDesignatorPath(RT_Workspace.IDocument document1, RT_Workspace.IDocument document2)
        {
            int result = 0;

            if (document1 != null && document2 != null)
            {
                result = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(
                    GetDesignatorPathForDocument(document1), GetDesignatorPathForDocument(document2));

                if (result == 0)
                {
                    result = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(
                        document1.DM_PhysicalInstanceName(), document2.DM_PhysicalInstanceName());
                }

                if (result == 0)
                {
                    result = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(
                        document1.DM_PhysicalInstancePath(), document2.DM_PhysicalInstancePath());
                }

                if (result == 0)
                {
                    result = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(
                        document1.DM_FullPath(), document2.DM_FullPath());
                }
            }

            return result;
        }
        #endregion

        #region Helper Functions
        private static bool ClipFloatingPointNumber(ref double n)
        {
            // Clamps n to the range -999990000 to 999990000 and reports whether it did, e.g. 1.5e9
            // becomes 999990000 and returns true.
            bool aClipped = false;
            if (n > 999990000.0D)
            {
                aClipped = true;
                n = 999990000.0D;
            }
            else if (n < -999990000.0D)
            {
                aClipped = true;
                n = -999990000.0D;
            }
            return aClipped;
        }

        private static int CarefulRound(double n)
        {
            // Clamping before the cast keeps the value inside int range; the clip flag is not
            // used.
            ClipFloatingPointNumber(ref n);
            return (int)Math.Round(n);
        }

        private static int GridUp(int x, int grid)
        {
            int temp;
            // Truncation moves toward zero, so positive values need the +grid correction while
            // negative ones already land above: GridUp(1234, 100) gives 1200, then 1300;
            // GridUp(-1234, 100) gives -1200 and stays.
            temp = CarefulRound((long)(Math.Truncate((double)x / (double)grid)) * grid);
            if (temp < x)
            {
                temp = CarefulRound(temp + grid);
            }
            return temp;
        }

        private static int GridDown(int x, int grid)
        {
            int temp;
            // Mirror of GridUp: GridDown(1234, 100) is 1200 and stays, while GridDown(-1234, 100)
            // first gives -1200, which is above -1234, so it becomes -1300.
            temp = CarefulRound((long)(Math.Truncate((double)x / (double)grid)) * grid);
            if (temp > x)
            {
                temp = CarefulRound(temp - grid);
            }
            return temp;
        }

        public void RotateComponentsToVertical(List<RT_PCB.IPCB_Group> targetPartList)
        {
            // Only component groups can turn: union groups leave lPart null and keep their
            // orientation. Designator and comment are autopositioned before the extents are
            // measured.
            for (int lInd = 0, lCount = targetPartList.Count; lInd < lCount; lInd++)
            {
                RT_PCB.IPCB_Component lPart = null;
                RT_PCB.IPCB_Group lGroup = targetPartList[lInd];
                if (lGroup.GetState_ObjectID() == RT_PCB.TObjectId.eComponentObject) //Only set the designator position for the regular routing components, not for union sub-components.
                {
                    lPart = (RT_PCB.IPCB_Component)lGroup;
                    // Set the designator and comment to be visible
                    AutoPositionDesignatorAndComment(lPart); //Notice that if sub-objects were moved, the designator must be readjusted to the new location.
                }
                //Get object extents
                Basic.TCoordRect tempRect = lGroup.BoundingRectangle();
                int xSize = Math.Abs(tempRect.x2 - tempRect.x1);
                int ySize = Math.Abs(tempRect.y2 - tempRect.y1);

                // A component wider than tall is turned by 90 degrees, e.g. a 400 by 100 extent
                // becomes 100 by 400; the designator and comment rotations are read first and
                // restored afterwards so the text angle does not follow the body.
                if (xSize > ySize && lPart != null)
                {
                    double lNameRotation = lPart.GetState_Name().GetState_Rotation();
                    double lCommentRotation = lPart.GetState_Comment().GetState_Rotation();

                    lPart.BeginModify();
                    try
                    {
                        lPart.SetState_Rotation(lPart.GetState_Rotation() + 90);
                        // Sizes are refreshed after the body turns and again after the text angles
                        // are restored.
                        lPart.SetState_XSizeYSize();

                        lPart.GetState_Name().SetState_Rotation(lNameRotation);
                        lPart.GetState_Comment().SetState_Rotation(lCommentRotation);
                        lPart.SetState_XSizeYSize();
                    }
                    finally
                    {
                        lPart.EndModify();
                    }
                }
            }
        }

        private void AutoPositionDesignatorAndComment(RT_PCB.IPCB_Component component)
        {
            // Positions designator and comment with both texts taken into account even when only
            // one is shown: a hidden text is switched on while positioning, manual modes are
            // replaced by TopLeft for the name and BottomLeft for the comment, then visibility and
            // the original modes are restored and one final autoposition runs.
            RT_PCB.TTextAutoposition oldNameAutoPos = component.GetState_NameAutoPos();
            RT_PCB.TTextAutoposition oldCommentAutoPos = component.GetState_CommentAutoPos();

            // Name shown, comment hidden: position once with the comment on, then once more after
            // switching it off again.
            if (component.GetState_NameOn() && !component.GetState_CommentOn())
            {
                component.SetState_CommentOn(true);

                if (component.GetState_CommentAutoPos() == RT_PCB.TTextAutoposition.eAutoPos_Manual)
                {
                    component.SetState_CommentAutoPos(RT_PCB.TTextAutoposition.eAutoPos_BottomLeft);
                }

                component.AutoPosition_NameComment_APILike();
                component.ChangeAutopositionNameComment();

                component.SetState_CommentOn(false);

                if (component.GetState_NameAutoPos() == RT_PCB.TTextAutoposition.eAutoPos_Manual)
                {
                    component.SetState_NameAutoPos(RT_PCB.TTextAutoposition.eAutoPos_TopLeft);
                }

                component.AutoPosition_NameComment_APILike();
                component.ChangeAutopositionNameComment();
            }
            else if (!component.GetState_NameOn() && component.GetState_CommentOn())
            {
                // Comment shown, name hidden: the same two passes with the roles swapped.
                component.SetState_NameOn(true);

                if (component.GetState_NameAutoPos() == RT_PCB.TTextAutoposition.eAutoPos_Manual)
                {
                    component.SetState_NameAutoPos(RT_PCB.TTextAutoposition.eAutoPos_TopLeft);
                }

                component.AutoPosition_NameComment_APILike();
                component.ChangeAutopositionNameComment();

                component.SetState_NameOn(false);

                if (component.GetState_CommentAutoPos() == RT_PCB.TTextAutoposition.eAutoPos_Manual)
                {
                    component.SetState_CommentAutoPos(RT_PCB.TTextAutoposition.eAutoPos_BottomLeft);
                }

                component.AutoPosition_NameComment_APILike();
                component.ChangeAutopositionNameComment();
            }
            else
            {
                // Show name/comment and set autopositions
                // Remember previous settings
                bool previousNameOn = component.GetState_NameOn();
                bool previousCommentOn = component.GetState_CommentOn();

                // Set to show both
                component.SetState_NameOn(true);
                component.SetState_CommentOn(true);

                if (component.GetState_NameAutoPos() == RT_PCB.TTextAutoposition.eAutoPos_Manual)
                {
                    component.SetState_NameAutoPos(RT_PCB.TTextAutoposition.eAutoPos_TopLeft);
                }

                if (component.GetState_CommentAutoPos() == RT_PCB.TTextAutoposition.eAutoPos_Manual)
                {
                    component.SetState_CommentAutoPos(RT_PCB.TTextAutoposition.eAutoPos_BottomLeft);
                }

                component.AutoPosition_NameComment_APILike();
                component.ChangeAutopositionNameComment();

                // Restore the original visibility
                component.SetState_NameOn(previousNameOn);
                component.SetState_CommentOn(previousCommentOn);
            }

            // Restore the original positions as well
            component.SetState_NameAutoPos(oldNameAutoPos);
            component.SetState_CommentAutoPos(oldCommentAutoPos);

            // Finally, re-init the designator and comment locations as if it was newly created
            component.AutoPosition_NameComment_APILike();
        }

        private static string GetDesignatorPathForDocument(RT_Workspace.IDocument aDocument)
        {
            string result = String.Empty;
            // Walks from the document up through its physical parents and prefixes the instance
            // name of each level whose logical document has more than one physical instance,
            // joined by the project's separator. For a repeated sheet A under a repeated channel
            // CH1 the result is CH1, the separator, then A; levels used once add nothing, so a
            // hierarchy without repeats yields an empty string.
            string separator = aDocument.DM_Project().DM_ChannelRoomLevelSeperator();
            RT_Workspace.IDocument lDocument = aDocument;

            do
            {
                RT_Workspace.IDocument logicalDocument = lDocument.DM_LogicalDocument();
                if (logicalDocument != null && logicalDocument.DM_PhysicalDocumentCount() > 1)
                {
                    // There are multiple references to the document so we have to include the path
                    if (!String.IsNullOrEmpty(result))
                    {
                        result = separator + result;
                    }

                    result = lDocument.DM_PhysicalInstanceName() + result;
                }
                lDocument = lDocument.DM_PhysicalDocumentParent();
            }
            while (lDocument != null);

            return result;
        }
        #endregion Helper functions
    }
}
