/*
 * Pairs up the pin add and remove modifications held by a ChangeManager so that pins moving
 * between nets become pin swap, sub-part swap or move changes. Run drives a fixed pipeline. It
 * builds designator-sorted pin lookups for both projects' flattened documents and collects the
 * member add and remove modifications. It matches them into AddRemovePairs, then groups the pairs
 * by logical part designator and by net. Pairs absorbed by swappable sub-parts or pin change pairs
 * are then pruned before ECOs are created and the result is logged. The steps share
 * AddRemovePairs, the two modification lists and componentChangeGroups, and they remove consumed
 * entries from ChangeManager.Modifications as they go, so their order matters.
 */
using System.Collections.Generic;
using Melnotro.Dxp.Classes;
using Melnotro.WorkspaceManager.Core;
using DXP;
using EDP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Changes
{
    class PinSwapManager : Disposable
    {
        // destruction list provides drop-through container for items in the pool
        List<AddRemovePair> destructionList;
        /// <summary>
        /// Pins of Project1's flattened document keyed by physical pin designator; FindPin binary
        /// searches it, so it must be sorted after filling.
        /// </summary>
        SortedListWithDuplicates<INetItem> fastPinListTarget;
        /// <summary>
        /// The same designator-keyed pin list, built from Project2's flattened document.
        /// </summary>
        SortedListWithDuplicates<INetItem> fastPinListReference;
        /// <summary>
        /// One ChangeGroup per logical part designator, kept in sorted order by AddToSorted so
        /// FindOrCreateChangeGroup can binary search it.
        /// </summary>
        SortedListWithDuplicates<ChangeGroup> componentChangeGroups;

        /// <summary>
        /// AddMember modifications copied from the ChangeManager by Build_ModificationLists;
        /// entries are removed again as pairs are absorbed by sub-part swaps or pin change pairs.
        /// </summary>
        private ModificationList Modifications_NodesToAdd
        {
            get;
        }
        /// <summary>
        /// RemoveMember modifications from the ChangeManager, except pin removals whose part is
        /// itself being removed.
        /// </summary>
        private ModificationList Modifications_NodesToRemove
        {
            get;
        }
        /// <summary>
        /// Each entry ties one add and one remove modification for a pin; pruning steps set entries
        /// to null and compact the list with Pack.
        /// </summary>
        private List<AddRemovePair> AddRemovePairs
        {
            get;
        }
        private IProject Project1
        {
            get;
        }
        private IProject Project2
        {
            get;
        }
        /// <summary>
        /// Placeholder net standing in for the missing side of a half move; pairs that refer to it
        /// are dropped by RationalizeChanges_AddRemovePairs.
        /// </summary>
        private INet nullNet
        {
            get;
        }
        /// <summary>
        /// This class never adds to this list; RationalizeChanges_PinChangePairs and
        /// CreateECOs_PinChangePairs only read it.
        /// </summary>
        public List<PinChangePair> PinChangePairs
        {
            get;
        }
        /// <summary>
        /// Source of every modification examined here, and the list from which consumed
        /// modifications are removed; it is also passed to each AddRemovePair.
        /// </summary>
        public ChangeManager ChangeManager
        {
            get;
        }

        /// <summary>
        /// All collections start empty. Because the logger is opened here, the instance must be
        /// disposed for the log to be saved and closed.
        /// </summary>
        public PinSwapManager(
            ChangeManager aChangeManager,
            IProject aProject1,
            IProject aProject2)
        {
            ChangeManager = aChangeManager;
            destructionList = new List<AddRemovePair>();
            Modifications_NodesToAdd = new ModificationList();
            Modifications_NodesToRemove = new ModificationList();
            AddRemovePairs = new List<AddRemovePair>();
            PinChangePairs = new List<PinChangePair>();
            fastPinListTarget = new SortedListWithDuplicates<INetItem>();
            fastPinListReference = new SortedListWithDuplicates<INetItem>();
            componentChangeGroups = new SortedListWithDuplicates<ChangeGroup>();

            Project1 = aProject1;
            Project2 = aProject2;

            // The override name "[No Net]" makes the placeholder readable wherever modification
            // details are logged.
            nullNet = DMObjectHelper.CreateNet(null);
            DMObjectHelper.SetOverrideNetName(nullNet, "[No Net]");

            PinSwapLogger.Open();
        }

        protected override void Dispose(bool disposing)
        {
            // Clearing destructionList only drops the references; the pairs themselves are not
            // disposed here.
            destructionList.Clear();
            PinSwapLogger.SaveLogFile();
            PinSwapLogger.Close();
            base.Dispose(disposing);
        }

        public void Run()
        {
            // If either project has no flattened document, nothing is changed and no ECOs are
            // created.
            if (Project1.DM_DocumentFlattened() == null || Project2.DM_DocumentFlattened() == null)
            {
                return;
            }

            // Project1 feeds the target list that FindPin_Target searches when matching added pins
            // to existing ones.
            Build_FastPinList(Project1.DM_DocumentFlattened(), fastPinListTarget);
            Build_FastPinList(Project2.DM_DocumentFlattened(), fastPinListReference);

            // Pairs must exist before grouping, and groups before sub-part lists, because each
            // Build step reads what the previous one produced.
            Build_ModificationLists();
            Build_FindMatchingAddRemoves();
            Build_GroupsByNet();
            Build_CreateSubPartList();
            Build_FindSubPartIdChanges();

            // Part swaps are pruned first. This strips their modifications out of the net groups
            // before Build_PinChangePairs reads those groups, so the same move is not turned into
            // both a sub-part change and a pin change pair.
            RationalizeChanges_PartSwaps();

            // Pin change pairs are only built when Project1 swaps pins by pin; otherwise every
            // remaining pair goes straight to RationalizeChanges_AddRemovePairs.
            if (Project1.DM_GetPinSwapBy_Pin())
            {
                Build_PinChangePairs();
                RationalizeChanges_PinChangePairs();
            }

            RationalizeChanges_AddRemovePairs();

            // ECOs are created only after all pruning, so each surviving sub-part, pin change pair
            // or add/remove pair yields its own ECO.
            CreateECOs_SubPartChanges();
            CreateECOs_PinChangePairs();
            CreateECOs_AddRemovePairs();

            Dump_MovePinsToDifferentNets();
        }

        // For a given document create a dictionary of pin counts that are currently connected to an elec object
        // no connections (pin count 0) will exist for pins that have no connections or duplicates
        private void CountPins(IDocument document, Dictionary<string, int> result)
        {
            // Iterating backwards does not change the result, since only counts are gathered.
            for (int compIndex = document.DM_ComponentCount(); compIndex-- > 0;)
            {
                var compo = document.DM_Components(compIndex);
                for (int partIndex = compo.DM_SubPartCount(); partIndex-- > 0; )
                {
                    var part = compo.DM_SubParts(partIndex);

                    var targetPartId = part.DM_PartID();
                    for (int pinIndex = part.DM_PinCount(); pinIndex-- > 0;)
                    {
                        INetItem pin = part.DM_Pins(pinIndex);

                        // Pins with no schematic entity have no handle to count and are left out
                        // of the dictionary.
                        if (!pin.HasSchEntity())
                        {
                            continue;
                        }

                        var handle = pin.DM_SchHandle();

                        // A pin is counted only when its own part ID equals the sub-part it is
                        // listed under. The first sighting stores 0 and each later one adds 1, so
                        // the value is occurrences minus one; a handle seen three times ends at 2.
                        if (pin.DM_PartID() == targetPartId)
                        {
                            if (result.TryGetValue(handle, out var pinCount))
                            {
                                result[handle] = pinCount + 1;
                            }
                            else
                            {
                                result.Add(handle, 0);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the list with the document's pins that belong to their own sub-part and are not
        /// shared. Shared here means a schematic handle that CountPins saw more than once. For
        /// example, a handle listed under two sub-parts has count 1, so both pins are excluded,
        /// while a pin with no schematic entity is always kept.
        /// </summary>
        void Build_FastPinList(IDocument document, SortedListWithDuplicates<INetItem> list)
        {
            var pinCounter = new Dictionary<string, int>();
            CountPins(document, pinCounter);

            void ProcessComponent(IComponent component)
            {
                if (component == null)
                {
                    return;
                }

                for (int j = 0; j < component.DM_SubPartCount(); j++)
                {
                    ProcessSubPart(component.DM_SubParts(j));
                }
            }

            void ProcessSubPart(IPart part)
            {
                void ProcessPin(INetItem pin)
                {
                    if (pin != null)
                    {
                        var targetPartId = part.DM_PartID();
                        if (pin.DM_PartID() == targetPartId &&
                            (!pin.HasSchEntity() || !pinCounter.TryGetValue(pin.DM_SchHandle(), out var pinCount) || pinCount == 0))
                        {
                            // The key is the physical pin designator, the same key FindPin_Target
                            // is later called with.
                            list.Add(new KeyValuePair<string, INetItem>(ChangeManagerUtils.PinPhysicalDesignator(pin), pin));
                        }
                    }
                }

                if (part == null)
                {
                    return;
                }

                for (int j = 0; j < part.DM_PinCount(); j++)
                {
                    ProcessPin(part.DM_Pins(j));
                }
            }

            for (int i = 0; i < document.DM_ComponentCount(); i++)
            {
                ProcessComponent(document.DM_Components(i));
            }

            // The sort is required because FindPin locates entries by binary search.
            list.Sort(SortedListWithDuplicates<INetItem>.Comparer);
        }

        private void Build_ModificationLists()
        {
            // Object remove modifications are still included for all child objects of a removed object.
            // So if a component is removed all the pins that connect to that component are still listed
            // as being removed. To ensure we only process loose pin removals we need an ignore list
            List<IDMObject> removedObjects = new List<IDMObject>();
            {
                // A removed component's sub-parts are added too, because the pin check below looks
                // at the pin's part rather than its component.
                if (ChangeManager.Modifications.ModificationsByKindCount(TModificationKind.eModificationKind_RemoveObject) > 0)
                {
                    InterfaceList<IModification> modList = ChangeManager.Modifications.ModificationsByKind(TModificationKind.eModificationKind_RemoveObject);
                    for (int i = 0; i < modList.Count; i++)
                    {
                        var mod = modList[i];
                        var removeModification = mod as Modification_RemoveObject;
                        if (removeModification != null)
                        {
                            removedObjects.Add(removeModification.ObjectToRemove);
                            var component = removeModification.ObjectToRemove as IComponent;
                            if (component != null)
                            {
                                for (int j = 0; j < component.DM_SubPartCount(); j++)
                                {
                                    removedObjects.Add(component.DM_SubParts(j));
                                }
                            }
                        }
                    }
                }

            }
            // Sorting with the hash code comparer is what makes the BinarySearch with the same
            // comparer valid.
            Core.HashCodeComparer<IDMObject> hashCodeComparer = new Core.HashCodeComparer<IDMObject>();
            removedObjects.Sort(hashCodeComparer);

            // pins that connect to an object that has been flagged for deletion will not be used
            // they are expected to be automatically removed when the object is deleted
            if (ChangeManager.Modifications.ModificationsByKindCount(TModificationKind.eModificationKind_RemoveMember) > 0)
            {
                InterfaceList<IModification> modList = ChangeManager.Modifications.ModificationsByKind(TModificationKind.eModificationKind_RemoveMember);
                for (int i = 0; i < modList.Count; i++)
                {
                    var modRemove = modList[i] as Modification_RemoveMember;
                    if (modRemove != null)
                    {
                        var pin = modRemove.MemberObject as INetItem;
                        // A removal is kept if its member is not a pin, or if the pin's part is
                        // not in the removed list; all AddMember modifications are kept
                        // unconditionally.
                        if (pin == null || removedObjects.BinarySearch(pin.DM_Part(), hashCodeComparer) < 0)
                        {
                            Modifications_NodesToRemove.Add(modRemove);
                        }
                    }
                }
            }

            if (ChangeManager.Modifications.ModificationsByKindCount(TModificationKind.eModificationKind_AddMember) > 0)
            {
                InterfaceList<IModification> modList = ChangeManager.Modifications.ModificationsByKind(TModificationKind.eModificationKind_AddMember);
                for (int i = 0; i < modList.Count; i++)
                {
                    var mod = modList[i];
                    Modifications_NodesToAdd.Add(mod);
                }
            }
        }

        /// <summary>
        /// Pairs are built in three passes. First, every add is compared with every remove for the
        /// same pin. Then each add left unused is paired with a new removal from nullNet, if its
        /// pin exists in the target list. Finally, each remove left unused is paired with a new
        /// addition involving nullNet. The Used flags let the two fallback passes skip
        /// modifications already consumed.
        /// </summary>
        private void Build_FindMatchingAddRemoves()
        {
            void ProcessUnusedModification_Add(IModification aModification1)
            {
                var modificationAdd = (Modification_AddMember)aModification1;
                // Only modifications on schematic documents are paired.
                if (modificationAdd != null && !modificationAdd.GetUsed() && SchUtils.ObjectIdIsSchDocument(modificationAdd.GetTargetDocument().DM_ObjectKind()))
                {
                    var newPin = (INetItem)modificationAdd.ReferenceMember;
                    // The added pin is looked up by physical designator among Project1's pins; if
                    // it is not found, the add stays unpaired.
                    var oldPin = FindPin_Target(ChangeManagerUtils.PinPhysicalDesignator(newPin));
                    if (oldPin != null)
                    {
                        // a new pin has been added that already existed but has been moved and remains on a different net
                        var removeMod = new Modification_RemoveMember(modificationAdd.TargetDocument, oldPin, nullNet);
                        var addRemovePair = new AddRemovePair(ChangeManager, modificationAdd, removeMod, oldPin);

                        AddRemovePairs.Add(addRemovePair);
                        AddToDestructionList(addRemovePair);

                        modificationAdd.SetUsed(true);
                        removeMod.SetUsed(true);
                    }
                }
            }

            void ProcessUnusedModification_Remove(IModification aModification1)
            {
                var modificationRemove = (Modification_RemoveMember)aModification1;
                if (modificationRemove != null && !modificationRemove.GetUsed() && SchUtils.ObjectIdIsSchDocument(modificationRemove.GetTargetDocument().DM_ObjectKind()))
                {
                    // Unlike the add pass, no target lookup is needed here: any unused removal on
                    // a schematic document gets a pair.
                    var oldPin = (INetItem)modificationRemove.MemberObject;
                    var oldNet = (INet)modificationRemove.ParentObject;
                    if (oldPin != null)
                    {
                        // an old pin has been removed that existed but has been moved and remains on a different net
                        var addMod = new Modification_AddMember(modificationRemove.TargetDocument, oldPin, oldNet, nullNet);
                        var addRemovePair = new AddRemovePair(ChangeManager, addMod, modificationRemove, oldPin);

                        AddRemovePairs.Add(addRemovePair);
                        AddToDestructionList(addRemovePair);

                        addMod.SetUsed(true);
                        modificationRemove.SetUsed(true);
                    }
                }
            }

            // Flags are reset so that only this method's own pairing decides which modifications
            // count as used.
            Modifications_NodesToAdd.SetState_NotUsed();
            Modifications_NodesToRemove.SetState_NotUsed();
            // create match pairs from the unused modification lists
            for (int i = 0; i < Modifications_NodesToAdd.UnsortedModifications.Count; i++)
            {
                var addMod = (Modification_AddMember)Modifications_NodesToAdd.UnsortedModifications[i];
                for (int j = 0; j < Modifications_NodesToRemove.UnsortedModifications.Count; j++)
                {
                    var removeMod = (Modification_RemoveMember)Modifications_NodesToRemove.UnsortedModifications[j];
                    
                    if (SamePin(addMod, removeMod))
                    {
                        var newPin = (INetItem)addMod.ReferenceMember;
                        // A matched pair is kept only if the pin also exists in the target pin
                        // list.
                        var oldPin = FindPin_Target(ChangeManagerUtils.PinPhysicalDesignator(newPin));
                        if (oldPin != null)
                        {
                            var addRemovePair = new AddRemovePair(ChangeManager, addMod, removeMod, oldPin);
                            AddToDestructionList(addRemovePair);
                            AddRemovePairs.Add(addRemovePair);

                            addMod.SetUsed(true);
                            removeMod.SetUsed(true);
                        }
                    }
                }
            }

            foreach (var modification in Modifications_NodesToAdd.Modifications)
            {
                ProcessUnusedModification_Add(modification);
            }

            foreach (var modification in Modifications_NodesToRemove.Modifications)
            {
                ProcessUnusedModification_Remove(modification);
            }
        }

        /// <summary>
        /// Searches with a key holding only the designator, compared case-insensitively. With
        /// duplicate designators, whichever matching entry the binary search lands on is returned;
        /// null means none matched.
        /// </summary>
        private INetItem FindPin(string pinDesignator, SortedListWithDuplicates<INetItem> list)
        {
            var kvp = new KeyValuePair<string, INetItem>(pinDesignator, null);
            int i = list.BinarySearch(kvp, SortedListWithDuplicates<INetItem>.ComparerIgnoreCase);
            if (i > -1)
            {
                return list[i].Value;
            }
            return null;
        }

        public INetItem FindPin_Target(string pinDesignator)
        {
            return FindPin(pinDesignator, fastPinListTarget);
        }

        void AddToDestructionList(AddRemovePair addRemovePair)
        {
            destructionList.Add(addRemovePair);
        }

        /// <summary>
        /// Two modifications match when they are on the same document, both members are net items,
        /// and the keys built as physical part designator, "-" and pin ID agree under
        /// StringUtils.SameText; for example "U1-5" against "U1-5".
        /// </summary>
        bool SamePin(Modification_AddMember modification_Add, Modification_RemoveMember modification_Remove)
        {
            // pins on different documents don't match
            if (modification_Add.TargetDocument != modification_Remove.TargetDocument)
            {
                return false;
            }

            var pin1 = (INetItem)modification_Add.ReferenceMember;
            var pin2 = (INetItem)modification_Remove.MemberObject;
            if (pin1 == null)
            {
                return false;
            }
            if (pin2 == null)
            {
                return false;
            }

            if (pin1.DM_ObjectKind() != TWorkspaceObjectId.eNetItem)
            {
                return false;
            }
            if (pin2.DM_ObjectKind() != TWorkspaceObjectId.eNetItem)
            {
                return false;
            }

            string pinId1 = pin1.DM_PhysicalPartDesignator() + "-" + pin1.DM_Id();
            string pinId2 = pin2.DM_PhysicalPartDesignator() + "-" + pin2.DM_Id();

            return StringUtils.SameText(pinId1, pinId2);
        }

        /// <summary>
        /// Files each pair under the ChangeGroup of the pin being removed, and under two NetGroups
        /// within it. The add goes to the group for the net gaining the pin, and the remove to the
        /// group for the net it leaves.
        /// </summary>
        void Build_GroupsByNet()
        {
            ChangeGroup FindOrCreateChangeGroup(INetItem pin)
            {
                ChangeGroup group = null;
                string id = GetGroupIdFromPin(pin);
                var kvp = new KeyValuePair<string, ChangeGroup>(id, null);
                // A miss returns a negative index, and a new group is then inserted at its sorted
                // position.
                int index = componentChangeGroups.BinarySearch(kvp, SortedListWithDuplicates<ChangeGroup>.ComparerIgnoreCase);
                if (index >= 0)
                {
                    group = componentChangeGroups[index].Value;
                }

                if (group == null)
                {
                    group = new ChangeGroup(this, id);
                    componentChangeGroups.AddToSorted(new KeyValuePair<string, ChangeGroup>(id, group), SortedListWithDuplicates<ChangeGroup>.ComparerIgnoreCase);
                }

                return group;
            }

            void ProcessAddRemove(AddRemovePair addRemovePair1)
            {
                // which group, the target or reference doesn't matter
                var group = FindOrCreateChangeGroup(addRemovePair1.Pin_ToRemoveFromNet());
                if (group != null)
                {
                    // There are two entry points to all the change data. The add remove can be accessed through one
                    // or the other. Having it in both groups at the same time is complicated but useful.
                    group.AddRemovePairs.Add(addRemovePair1);

                    // For each group find the matching group for each net the pin is being removed from or added to
                    INet net = addRemovePair1.Net_ToGainPin();
                    NetGroup netGroup = group.FindOrCreateNetGroup(net);
                    netGroup.Modifications_NodesToAdd.Add(addRemovePair1.Modification_Add);

                    // The remove side's net is taken from the removal's parent object rather than
                    // from the pair, so it is the net the pin currently leaves.
                    net = (INet)((Modification_RemoveMember)addRemovePair1.Modification_Remove).ParentObject;
                    netGroup = group.FindOrCreateNetGroup(net);
                    netGroup.Modifications_NodesToRemove.Add(addRemovePair1.Modification_Remove);
                }
            }

            // for each matching pair, determine affected net 
            foreach (var addRemovePair in AddRemovePairs)
            {
                ProcessAddRemove(addRemovePair);
            }
        }

        /// <summary>
        /// Groups are keyed by logical designator, whereas pin lookups use the physical designator.
        /// </summary>
        string GetGroupIdFromPin(INetItem pin)
        {
            return pin.DM_LogicalPartDesignator();
        }

        /// <summary>
        /// Must run after Build_GroupsByNet and before Build_FindSubPartIdChanges, which works on
        /// each group's sub-part list.
        /// </summary>
        void Build_CreateSubPartList()
        {
            for (int i = 0; i < componentChangeGroups.Count; i++)
            {
                componentChangeGroups[i].Value.CreateSubPartList();
            }
        }

        void Build_FindSubPartIdChanges()
        {
            for (int i = 0; i < componentChangeGroups.Count; i++)
            {
                componentChangeGroups[i].Value.FindSubPartIdChanges();
            }
        }

        // removes pairs from the list that can not be acted upon
        void RationalizeChanges_PartSwaps()
        {
            for (int i = 0; i < componentChangeGroups.Count; i++)
            {
                ChangeGroup group = componentChangeGroups[i].Value;

                for (int j = 0; j < group.SubParts.Count; j++)
                {
                    var subPart = group.SubParts[j].Value;
                    if (subPart.CanBeSwapped())
                    {
                        for (int k = 0; k < subPart.AddRemovePairs.Count; k++)
                        {
                            AddRemovePair addRemovePair = subPart.AddRemovePairs[k].Value;
                            // Removal from a list while iterating a different list
                            // (subPart.AddRemovePairs), so the loop index k stays valid.
                            group.AddRemovePairs.Remove(addRemovePair);
                            AddRemovePairs.Remove(addRemovePair);

                            ChangeManager.Modifications.Remove(addRemovePair.Modification_Add);
                            ChangeManager.Modifications.Remove(addRemovePair.Modification_Remove);

                            Modifications_NodesToAdd.Remove(addRemovePair.Modification_Add);
                            Modifications_NodesToRemove.Remove(addRemovePair.Modification_Remove);

                            RemoveMatchingAddRemovePairsFromNetGroups(addRemovePair);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scans every group's net groups, not only the owning group's, so no stale reference to
        /// the pair's modifications remains.
        /// </summary>
        void RemoveMatchingAddRemovePairsFromNetGroups(AddRemovePair addRemovePair)
        {
            for (int i = 0; i < componentChangeGroups.Count; i++)
            {
                ChangeGroup group = componentChangeGroups[i].Value;

                for (int j = 0; j < group.NetGroups.Count; j++)
                {
                    NetGroup netGroup = group.NetGroups[j].Value;
                    netGroup.Modifications_NodesToAdd.Remove(addRemovePair.Modification_Add);
                    netGroup.Modifications_NodesToRemove.Remove(addRemovePair.Modification_Remove);

                }
            }
        }

        /// <summary>
        /// Each net group builds its own pairs; the log gets a header naming the net before and a
        /// blank line after.
        /// </summary>
        void Build_PinChangePairs()
        {
            for (int i = 0; i < componentChangeGroups.Count; i++)
            {
                ChangeGroup group = componentChangeGroups[i].Value;

                for (int j = 0; j < group.NetGroups.Count; j++)
                {
                    NetGroup netGroup = group.NetGroups[j].Value;
                    PinSwapLogger.Log("Build_PinChangePairs For NetGroup " + netGroup.NetName);
                    {
                        netGroup.Build_PinChangePairs();
                    }
                    PinSwapLogger.Log(string.Empty);
                }
            }
        }

        // removes pairs from the list that can not be acted upon
        void RationalizeChanges_PinChangePairs()
        {
            for (int i = 0; i < PinChangePairs.Count; i++)
            {
                PinChangePair pinChangePair = PinChangePairs[i];
                RemoveMatchingAddRemovePairs(pinChangePair);

                ChangeManager.Modifications.Remove(pinChangePair.Modification_Add);
                ChangeManager.Modifications.Remove(pinChangePair.Modification_Remove);

            }
        }

        // removes pairs from the list that can not be acted upon
        void RemoveMatchingAddRemovePairs(PinChangePair pinChangePair)
        {
            for (int i = 0; i < AddRemovePairs.Count; i++)
            {
                AddRemovePair addRemovePair = AddRemovePairs[i];
                if (addRemovePair.Modification_Add == pinChangePair.Modification_Add ||
                    addRemovePair.Modification_Remove == pinChangePair.Modification_Remove)
                {
                    AddRemovePairs[i] = null;
                }
            }
            AddRemovePairs.Pack();

            Modifications_NodesToAdd.Remove(pinChangePair.Modification_Add);
            Modifications_NodesToRemove.Remove(pinChangePair.Modification_Remove);
        }

        // removes pairs from the list that can not be acted upon
        void RationalizeChanges_AddRemovePairs()
        {
            for (int i = 0; i < AddRemovePairs.Count; i++)
            {
                AddRemovePair addRemove = AddRemovePairs[i];
                var modification_Add = (Modification_AddMember)addRemove.Modification_Add;
                var modification_Remove = (Modification_RemoveMember)addRemove.Modification_Remove;

                // invalid move where one of the affected nets does not exist
                if (modification_Add.TargetParent as INet == nullNet ||
                    modification_Remove.ParentObject as INet == nullNet)
                {
                    AddRemovePairs[i] = null;
                    continue;
                }

                var pin1 = (INetItem)modification_Add.ReferenceMember;
                var pin2 = (INetItem)modification_Remove.MemberObject;

                var fromPin1 = ChangeManagerUtils.GetFromPin_SwapId_Pin(pin1);
                var fromPin2 = ChangeManagerUtils.GetFromPin_SwapId_Pin(pin2);

                // The flag starts true and any failed condition clears it; for example, swap IDs
                // "A" and "A" on a swappable pin keep the pair, while "A" against "B" drops it.
                bool rejectAheadOfTime = true;
                if (string.IsNullOrEmpty(fromPin2))
                {
                    rejectAheadOfTime = false;
                }
                if (string.IsNullOrEmpty(fromPin1))
                {
                    rejectAheadOfTime = false;
                }
                // string.Equals is ordinal and case-sensitive here.
                if (!string.Equals(fromPin1, fromPin2))
                {
                    rejectAheadOfTime = false;
                }
                if (!CanBeSwappedOnSchematic(addRemove.Pin_ToRemoveFromNet(), addRemove.Net_ToGainPin()))
                {
                    rejectAheadOfTime = false;
                }

                if (rejectAheadOfTime)
                {
                    ChangeManager.Modifications.Remove(addRemove.Modification_Add);
                    ChangeManager.Modifications.Remove(addRemove.Modification_Remove);
                }
                else
                {
                    AddRemovePairs[i] = null;
                }

                CanBeSwappedOnSchematic(addRemove.Pin_ToRemoveFromNet(), addRemove.Net_ToGainPin());
            }
            AddRemovePairs.Pack();
        }

        /// <summary>
        /// A null pin is never swappable. Pin-by-pin mode accepts any pin, net label mode defers to
        /// SchUtils for the pin and target net, and with neither mode set the answer is false.
        /// </summary>
        bool CanBeSwappedOnSchematic(INetItem pin, INet net)
        {
            if (pin == null)
            {
                return false;
            }

            if (Project1.DM_GetPinSwapBy_Pin())
            {
                return true;
            }

            if (Project1.DM_GetPinSwapBy_Netlabel())
            {
                return SchUtils.PinIsValidForSwappingOnSchematic(pin, net);
            }

            return false;
        }

        /// <summary>
        /// Runs after RationalizeChanges_PartSwaps, which moved swappable sub-parts' modifications
        /// out of the ChangeManager.
        /// </summary>
        void CreateECOs_SubPartChanges()
        {
            for (int i = 0; i < componentChangeGroups.Count; i++)
            {
                ChangeGroup group = componentChangeGroups[i].Value;
                for (int j = 0; j < group.SubParts.Count; j++)
                {
                    group.SubParts[j].Value.CreateECO();
                }
            }
        }

        void CreateECOs_PinChangePairs()
        {
            for (int i = 0; i < PinChangePairs.Count; i++)
            {
                PinChangePairs[i].CreateECO();
            }
        }

        /// <summary>
        /// Only pairs that survived RationalizeChanges_AddRemovePairs are left here, so every entry
        /// is non-null after its Pack.
        /// </summary>
        void CreateECOs_AddRemovePairs()
        {
            for (int i = 0; i < AddRemovePairs.Count; i++)
            {
                AddRemovePairs[i].CreateECO();
            }
        }

        /// <summary>
        /// Writes each group's pairs, its per-net additions and removals, and its good and bad
        /// sub-parts with their old and new part IDs, then saves the log.
        /// </summary>
        void Dump_MovePinsToDifferentNets()
        {
            void ProcessModification(IModification modification)
            {
                // The cast assumes every modification logged here also implements IModification2
                // for its details text.
                PinSwapLogger.Log("            " + ((global::Changes.Interfaces.IModification2)modification).GetModificationDetails());
            }

            void LogSubPart(SubPart subPart1, string caption, ChangeGroup changeGroup1)
            {
                PinSwapLogger.Log($"    SubPart Before{changeGroup1.Id}:{subPart1.PartId_Old()} :{subPart1.KeyField_Before}");
                PinSwapLogger.Log($"         Change To{changeGroup1.Id}:{subPart1.PartId_New()} :{subPart1.KeyField_After}");
            }

            for (int i = 0; i < componentChangeGroups.Count; i++)
            {
                var group = componentChangeGroups[i].Value;

                PinSwapLogger.Log("ChangeGroup:" + group.Id);
                for (int j = 0; j < group.AddRemovePairs.Count; j++)
                {
                    PinSwapLogger.Log("    AddRemovePair: " + group.AddRemovePairs[j].GetState_TreeDescriptorString());
                }

                for (int j = 0; j < group.NetGroups.Count; j++)
                {
                    NetGroup netGroup = group.NetGroups[j].Value;

                    PinSwapLogger.Log("    Net " + netGroup.NetName);
                    PinSwapLogger.Log("        Additions");
                    {
                        for (int k = 0; k < netGroup.Modifications_NodesToAdd.UnsortedModifications.Count; k++)
                        {
                            ProcessModification(netGroup.Modifications_NodesToAdd.UnsortedModifications[k]);
                        }
                    }
                    PinSwapLogger.Log("        Removals");
                    {
                        for (int k = 0; k < netGroup.Modifications_NodesToRemove.UnsortedModifications.Count; k++)
                        {
                            ProcessModification(netGroup.Modifications_NodesToRemove.UnsortedModifications[k]);
                        }
                    }
                    PinSwapLogger.Log("    End Net");
                }

                for (int j = 0; j < group.SubParts.Count; j++)
                {
                    LogSubPart(group.SubParts[j].Value, "Good", group);
                    PinSwapLogger.Log(string.Empty);
                }

                for (int j = 0; j < group.SubParts_Bad.Count; j++)
                {
                    LogSubPart(group.SubParts_Bad[j], "Bad", group);
                    PinSwapLogger.Log(string.Empty);
                }

                PinSwapLogger.Log("End Group");
                PinSwapLogger.Log(string.Empty);
            }

            // Saving here writes the log before Dispose saves it again.
            PinSwapLogger.SaveLogFile();
        }
    }
}
