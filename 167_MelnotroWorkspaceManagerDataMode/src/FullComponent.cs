/*
 * Represents one component assembled from the parts in SubParts and derives its pins, parameters
 * and implementations from them. The Merge methods read SubParts, so they give results only after
 * it has been filled. MergePinsFromSubParts gathers pins by part ID, reports duplicate and unused
 * sub-parts, and folds pins with equal IDs together. Any change to SubParts refreshes the unique
 * ID, which is built from the first sub-part's path when one exists. The same first-sub-part rule
 * drives the cross-probe, document and path strings, and the tree export shows implementations,
 * sub-parts or pins depending on the component.
 */
using DXP;
using static DXP.Types;
using System;
using Melnotro.WorkspaceManager.Core;
using Autofac.Core;
namespace Melnotro.WorkspaceManager.DataModel
{
    #region FullComponent

    internal class FullComponent : Part
    {
        /// <summary>
        /// Its OnNotify handler is wired in the constructor, so list changes reach SubPartsChanged.
        /// </summary>
        public NotifyConnectiveList SubParts { get; private set; }
        public ConnectiveList PhysicalComponents { get; private set; } // use this until we can store physical component pins in layout
        public bool IsBOMCompare { get; private set; } // set TRUE when component is "owned" by TWorkspaceBOMCompare

        public FullComponent(Connective aSourceDocument) : base(aSourceDocument)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdFullComponent;
            SubParts = new NotifyConnectiveList(aSourceDocument);
            SubParts.OnNotify = SubPartsChanged;
            // Uses InstanceUtils.ComparePartNames as the comparer and accepts duplicate entries.
            PhysicalComponents = new ConnectiveList(aSourceDocument, InstanceUtils.ComparePartNames,
                                                    TDuplicates.dupAccept, 1, 8);
            IsBOMCompare = false;
        }

        #region AbstractObject Members

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new FullComponentAdapter(this);
        }
        #endregion
        #region notification methods
        /// <summary>
        /// Runs for every notification whatever the action, so any add, remove or change in
        /// SubParts refreshes the unique ID.
        /// </summary>
        void SubPartsChanged(object ptr, NotifyAdvancedList.ListNotification action)
        {
            //clear unique ID to force recalcution next time it is needed
            UpdateUniqueId();
        }

        #endregion
        /// <summary>
        /// Copies part-level identity, library, location and GUID properties from aPart; pin,
        /// parameter, implementation and sub-part lists are not copied here and come from the Merge
        /// methods.
        /// </summary>
        public virtual void CopyFromPart(Part aPart)
        {
            LogicalDesignator = aPart.LogicalDesignator;
            CalculatedDesignator = aPart.CalculatedDesignator;
            PartType = aPart.PartType;
            UseLibraryName = aPart.UseLibraryName;
            UseDBTableName = aPart.UseDBTableName;

            LibIdentifierKind = aPart.LibIdentifierKind;
            LibraryIdentifier = aPart.LibraryIdentifier;
            DesignItemID = aPart.DesignItemID;
            SymbolReference = aPart.SymbolReference;
            DatabaseTableName = aPart.DatabaseTableName;
            ConfiguratorName = aPart.ConfiguratorName;
            ConfigurationParameters = aPart.ConfigurationParameters;
            SourceLibraryName = aPart.SourceLibraryName;
            Description = aPart.Description;

            MaxPartCount = aPart.MaxPartCount;

            DesignatorLocation = aPart.DesignatorLocation;
            ReferenceLocation = aPart.ReferenceLocation;
            CenterLocation = aPart.CenterLocation;
            FirstPinLocation = aPart.FirstPinLocation;

            SourceUniqueId = aPart.SourceUniqueId;

            SourceHierarchicalPath = aPart.SourceHierarchicalPath;
            SourceDesignator = aPart.SourceDesignator;
            Location = aPart.Location;
            PCBEntity = aPart.PCBEntity;
            SCHEntity = aPart.SCHEntity;
            ComponentKind = aPart.ComponentKind;
            UniqueIdName = aPart.UniqueIdName;
            UniqueIdPath = aPart.UniqueIdPath;
            PhysicalPath = aPart.PhysicalPath;
            PhysicalHeight = aPart.PhysicalHeight;
            Layer = aPart.Layer;
            Rotation = aPart.Rotation;
            VHDLEntity = aPart.VHDLEntity;

            VaultGUID = aPart.VaultGUID;
            ItemGUID = aPart.ItemGUID;
            RevisionGUID = aPart.RevisionGUID;

            RawFootprintRevisionGUID = aPart.RawFootprintRevisionGUID;
            RawFootprintItemGUID = aPart.RawFootprintItemGUID;

            IsWireTermination = aPart.IsWireTermination;
            // You don't want your statistical variation parameter changing because you
            // have done a full component update.
            VariationUniqueId = aPart.VariationUniqueId;

            IsInferredObject = aPart.IsInferredObject;
            // Copies the internal pin count into the field directly rather than through a
            // property.
            fAllPinCount = aPart.AllPinCountInternal;
            IsGenericComponent = aPart.IsGenericComponent;
        }

        public void MergePinsFromSubParts()
        {
            // Indexed directly by PartID, so every sub-part's PartID, and MaxPartCount used below,
            // must stay within 0..1000 or indexing throws; slot 0 is never scanned by the
            // unused-part loop.
            Part[] usedParts = new Part[1001];
            Part listPart = null;
            for (int subPartIndex = 0, numberOfSubParts = SubParts.Count; subPartIndex < numberOfSubParts; ++subPartIndex)
            {
                listPart = (Part)SubParts[subPartIndex];
                if (listPart == null)
                    continue;
                // MaxPartCount grows to the largest value among the sub-parts and never shrinks
                // here.
                if (MaxPartCount < listPart.MaxPartCount)
                    MaxPartCount = listPart.MaxPartCount;

                int partId = listPart.PartID;

                // A later sub-part with an already seen PartID contributes no pins; only the first
                // one is kept.
                if (usedParts[partId] != null)
                {
                    // Reported only when neither part has a VHDL entity, the later one is not a
                    // bus connector and this component is not inferred; multi-part components get
                    // a duplicate sub-part report, others a duplicate designator report.
                    if (!InstanceUtils.IsBusConnectorPart(listPart)
                        && listPart.VHDLEntity == null && usedParts[partId].VHDLEntity == null &&
                        !IsInferredObject)
                    { //VHDL components with same designator but different entities are fine
                       // duplicate subpart
                        if (listPart.MaxPartCount > 1)
                            CreateViolations.CreateViolation_DuplicateSubParts(OwnerDocument, this, usedParts[partId],
                                                                               listPart);
                        else
                            CreateViolations.CreateViolation_DuplicateComponentDesignator(OwnerDocument,
                                                                                          usedParts[partId], listPart);
                    }
                }
                else
                {
                    usedParts[partId] = listPart;
                    GetPinsFromSubPart(listPart, partId);
                }
            }
            // this is weird, but currently there is no other way to create unplaced parts except by placing them with layout tools.
            if (listPart != null)
            {
                // listPart holds the last SubParts entry, and each ID from 1 to MaxPartCount
                // without a sub-part takes the pins carrying that ID from it. Example:
                // MaxPartCount 3 with sub-parts for IDs 1 and 3, listed last, fills ID 2 from the
                // ID-3 part's pins and, on a source document when not inferred, reports part 2 as
                // unused.
                for (int i = 1; i <= MaxPartCount; ++i)
                {
                    if (usedParts[i] == null)
                    {
                        GetPinsFromSubPart(listPart, i);
                        if (OwnerDocument.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdSourceDocument && !IsInferredObject )
                            CreateViolations.CreateViolation_UnusedPartInComponent(OwnerDocument, this, i);
                    }
                }
            }
            // Runs once after every sub-part's pins are in PinArray.
            MergeCommonPins(PinArray);
        }

        public void MergeParametersFromSubParts()
        {
            // Only Part items contribute; all parameters are imported before the single
            // redundant-parameter cleanup at the end.
            SubParts.ForEach(item =>
            {
                if (item is Part part)
                    Parameters.ImportContentsFromAnotherList(part.Parameters);
            });
            RemoveRedundantParameters(true);
        }

        public void MergeImplementationsFromSubParts()
        {
            // Same pattern for implementations, with no cleanup afterwards.
            SubParts.ForEach(item =>
                {
                    if (item is Part part)
                        Implementations.ImportContentsFromAnotherList(part.Implementations);
                });
        }

        public void CheckModels()
        {
            // Graphical and port components need no footprint; every other kind is reported when
            // FootprintModel() returns null.
            switch (ComponentKind)
            {
                case RT_Workspace.TComponentKind.eComponentKind_Graphical:
                case RT_Workspace.TComponentKind.cPortCmp:
                    break;
                default:
                    if (FootprintModel() == null) // not checking IndexIsModelFile() on purpose
                        CreateViolations.CreateViolation_MissingFootprint(OwnerDocument, this);
                    break;
            }
        }

        /// <summary>
        /// Takes only non-null pins whose PartId equals subPartId, which lets one sub-part supply
        /// pins for another ID, as the unused-part fill-in does.
        /// </summary>
        public void GetPinsFromSubPart(Part subPart, int subPartId)
        {
            for (int pinIndex = 0, numberOfPins = subPart.PinArray.Count; pinIndex < numberOfPins; ++pinIndex)
            {
                Pin pin = (Pin)subPart.PinArray[pinIndex];
                if (pin != null && pin.PartId == subPartId)
                    PinArray.Add(pin);
            }
        }

        /// <summary>
        /// Each pin is compared only with the next one, so equal IDs are merged only when the pins
        /// are adjacent.
        /// </summary>
        static void MergeCommonPins(ConnectiveList pinArray)
        {
            // Either net may be null, hence the null-conditional calls.
            void DeletePinFromOwnerNets(Pin pin)
            {
                pin.OwnerNetLogical?.RemoveNetItem(pin, true);
                pin.OwnerNetPhysical?.RemoveNetItem(pin, true);
            }

            var deleted = false;
            // Slots are nulled rather than removed so indices stay valid while looping.
            for (var index = 0; index <= pinArray.Count - 2; index++)
            {
                var firstPin = (Pin)pinArray[index];
                var secondPin = (Pin)pinArray[index + 1];
                if (firstPin == null || secondPin == null || !StringUtils.SameText(firstPin.ID, secondPin.ID))
                    continue;
                // On PCB layer stack documents the merge step is skipped, so equal-ID pins always
                // lead to one of the reports below.
                if (firstPin.OwnerDocument.ObjectKind != RT_Workspace.TWorkspaceObjectId.eIdDocumentPcbLayerStack)
                {
                    // 1. Normal checks
                    if (firstPin.OwnerNetLogical == null || firstPin.OwnerNetLogical == secondPin.OwnerNetLogical
                        || (firstPin.OwnerNetPhysical == secondPin.OwnerNetPhysical &&
                            firstPin.OwnerNetPhysical != null))
                    {
                        // The first pin is dropped when it has no logical net, shares the second
                        // pin's logical net, or both share a non-null physical net; the second pin
                        // stays.
                        DeletePinFromOwnerNets(firstPin);
                        pinArray[index] = null;
                        deleted = true;
                        continue;
                    }
                }
                // 2. Hidden pin checks
                if (firstPin.IsHidden && secondPin.IsHidden)
                    CreateViolations.CreateViolation_MismatchedHiddenPinConnections(firstPin.OwnerDocument, firstPin, secondPin);
                else if (firstPin.IsHidden || secondPin.IsHidden)
                    CreateViolations.CreateViolation_MismatchedPinVisibility(firstPin.OwnerDocument, firstPin, secondPin);
                // 3. Error (because this shouldn't happen)
                else
                    CreateViolations.CreateViolation_DuplicatePinsInComponent(firstPin.OwnerDocument, firstPin, secondPin);
            }
            // Pack is called once, only if some slot was nulled.
            if (deleted)
                pinArray.Pack();
        }

        #region ITreeNode Members

        /// <summary>
        /// Example: physical and logical designators both "R1" with PartType "10k" give "Component
        /// R1 10k"; differing designators add the full logical designator in parentheses.
        /// </summary>
        public override string GetState_TreeDescriptorString() //TreeDescriptorIs
        {
            string node = PhysicalDesignator;
            if (!string.Equals(LogicalDesignator, PhysicalDesignator))
                node += " (" + FullLogicalDesignator() + ")";
            string result = "Component " + node;

            // Prevent doubling up of the Part type in case it is both physical designator and footprint respectively
            if (!string.Equals(PartType, FullPhysicalDesignator()) && !string.Equals(PartType, PhysicalDesignator))
                result += " " + PartType;

            return result;
        }

        public override string GetState_ShortDescriptorString() //descriptor
        {
            return PhysicalDesignator;
        }

        /// <summary>
        /// These cross-probe, owner-document and path getters defer to the first sub-part when one
        /// exists and otherwise use this component.
        /// </summary>
        public override string GetState_PrimaryCrossProbeString()
        {
            if (SubParts.Count > 0) return ((Part)SubParts[0]).PhysicalDesignator;
            return PhysicalDesignator;
        }

        public override string GetState_SecondaryCrossProbeString()
        {

            if (SubParts.Count > 0) return ((Part)SubParts[0]).GetState_SecondaryCrossProbeString();
            return String.Empty;
        }

        public override string GetState_ObjectKindStringForCrossProbe()
        {
            // StringsForObjects is read at the object ID's integer value minus one.
            return WMBasicTypes.StringsForObjects[(int)RT_Workspace.TWorkspaceObjectId.eIdFullComponent - 1];
        }

        public override int ImageIndex() //ImageIndexIs
        {
            // Components in an integrated library document or inside a full component get their
            // own image.
            if (OwnerDocument.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdDocumentIntegratedLib || OwnerDocument.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdFullComponent)
                return Images.Consts.cImageIndexMelnotroComponent;
            return Images.Consts.cImageIndexComponent;
        }
        #endregion

        public override string GetState_OwnerDocumentName()
        {
            if (SubParts.Count > 0) return ((Part)SubParts[0]).GetState_OwnerDocumentName();
            return base.GetState_OwnerDocumentName();
        }

        public override string GetState_OwnerDocumentFullPath()
        {
            if (SubParts.Count > 0) return ((Part)SubParts[0]).GetState_OwnerDocumentFullPath();
            return base.GetState_OwnerDocumentFullPath();
        }

        public override string GetState_PhysicalPath()
        {
            if (SubParts.Count > 0) return ((Part)SubParts[0]).PhysicalPath;
            return PhysicalPath;
        }

        public override void InvalidateForNavigation()
        {
            void ProcessConnective(object item)
            {
                Connective connective = item as Connective;
                if (connective == null)
                    return;
                connective.InvalidateForNavigation();
            }

            base.InvalidateForNavigation();
            SubParts.ForEach(ProcessConnective);
        }

        /// <summary>
        /// Members are exposed only when IsBOMCompare is set: the Parameters list and its items;
        /// otherwise null and a count of zero.
        /// </summary>
        public override ConnectiveList GetMemberList()
        {
            if (IsBOMCompare)
                return Parameters;
            return null;
        }

        public override Connective GetMemberObject(int index)
        {
            if (IsBOMCompare)
                return (Connective)Parameters[index];
            return null;
        }

        public override int MemberCount()
        {
            if (IsBOMCompare)
                return Parameters.Count;
            return 0;
        }

        /// <summary>
        /// Example: a first sub-part with UniqueIdPath "\A" and this component's UniqueIdName "B"
        /// give "\A\B". When path and name are both empty the lone backslash is replaced by "$$$".
        /// </summary>
        protected override string CalcUniqueId()
        {
            string uid;
            if (SubParts != null && SubParts.Count > 0)
                uid = ((Part)SubParts[0]).UniqueIdPath + "\\" + UniqueIdName;
            else
                uid = UniqueIdPath + "\\" + UniqueIdName;
            if (uid.Equals(@"\")) uid = "$$$";
            return uid;
        }

        public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode)
        {
            // A null project means pins are always shown.
            Project project = GetProjectForPart(this);
            Rt_TreeListAdapter.ITreeNode myNode = BasicUtils.AddTreeNode(treeView, treeNode, string.Empty,
               ImageIndex(), this);
            Rt_TreeListAdapter.ITreeNode result = myNode;
            // Several columns get designator, part type and kind separately; a single column gets
            // the whole tree descriptor.
            if (treeView.GetColumnCount() > 1)
            {
                string designator = FullPhysicalDesignatorForDisplay();
                if (!string.Equals(LogicalDesignator, PhysicalDesignator))
                    designator += " (" + FullLogicalDesignatorForDisplay() + ")";
                myNode.SetString(0, designator);
                myNode.SetString(1, PartType);
                myNode.SetString(2, "Component");
            }
            else
            {
                myNode.SetString(0, GetState_TreeDescriptorString());
            }

            Export_ToTreeViewParameters(treeView, myNode);
            // Pins hang directly under the component node only when it has no implementations and
            // is single-part; otherwise pinNode is cleared and a Pins folder is created below.
            Rt_TreeListAdapter.ITreeNode pinNode = myNode;
            if (Implementations.Count > 0)
            {

                pinNode = null;
                // A single implementation is exported straight under the component; several are
                // grouped in an "Implementations" folder.
                if (Implementations.Count == 1)
                    ((ComponentImplementation)Implementations[0]).Export_ToTreeView(treeView, myNode);
                else
                    Implementations.Export_ToTreeView(treeView, myNode, Images.Consts.cImageFolder, "Implementations");
            }

            if (MaxPartCount > 1)
            {
                pinNode = null;    // don't show pins for composite components
                SubParts.Export_ToTreeView(treeView, myNode, Images.Consts.cImageFolder, "Sub-Parts");
            }

            // export pin folder (I'm a little bit worried about this for layout components) :
            if (pinNode == null)
            {
                // The Pins folder and the pins appear only when there is no project or the
                // project's highlighter lists pins among the objects to display.
                if (project == null || project.NavigationHighlighter().GetState_ObjectsToDisplay().
                       ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdPin))
                    pinNode = BasicUtils.AddTreeNode(treeView, myNode, "Pins", Images.Consts.cImageIndexPinList, PinArray);
            }

            // export all pins (I'm a little bit worried about this for layout components) :
            if (project == null || project.NavigationHighlighter().GetState_ObjectsToDisplay().
                    ContainsValue(RT_Workspace.TWorkspaceObjectId.eIdPin))
            {
                // Null entries in PinArray are skipped.
                for (int pinIndex = 0, numberOfPins = PinArray.Count; pinIndex < numberOfPins; ++pinIndex)
                    ((Pin)PinArray[pinIndex])?.Export_ToTreeView(treeView, pinNode);
            }
            // Returns the component node, not the Pins folder.
            return result;
        }

        public override void Export_ToListView(Rt_TreeListAdapter.ITree listView)
        {
            base.Export_ToListView(listView);
            // The sub-project row is added only when a child project sheet is set.
            if (ChildProjectSheet != null)
                BasicUtils.AddListViewParameter(listView, "Sub-Project", ChildProjectSheet.GetState_TreeDescriptorString());
        }

        // this is only relevant for compile masks. It is necessary to treat unbound parts correctly
        public void IncrementallyUpdatePhysicalDesignators(bool newHasDesignatorRecord, bool newDesignatorLocked, string newPhysicalDesignator)
        {
            // Writes the same three values into every sub-part; entries are cast and used without
            // a null check, so SubParts must not hold null here.
            for (int subPartIndex = 0, numberOfSubParts = SubParts.Count; subPartIndex < numberOfSubParts; ++subPartIndex)
            {
                Part subPart = (Part)SubParts[subPartIndex];
                subPart.HasDesignatorRecord = newHasDesignatorRecord;
                subPart.DesignatorLocked = newDesignatorLocked;
                subPart.CalculatedDesignator = newPhysicalDesignator;
            }
        }
    }
    #endregion FullComponent
}
