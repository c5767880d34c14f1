/*
 * Turns pin swaps, found as add/remove pairs, into pin-move changes. AddRemovePair joins a member
 * removal with a member addition for one swap. It reads pins, nets and swap ids through casts of
 * those two modifications, and CreateECO adds one DM_MovePin change to the ChangeManager.
 * ChangeGroup collects pairs under an id, groups valid ones into sub-parts keyed by old part id,
 * and links sub-parts that form cycles into rings. CreateSubPartList must run before
 * FindSubPartIdChanges, which reads SubParts.
 */
using System;
using System.Collections.Generic;
using DXP;
using Melnotro.Dxp.Interfaces;
using RT_Workspace;
using Melnotro.WorkspaceManager.Core;
using Melnotro.Dxp.Classes;

namespace Melnotro.WorkspaceManager.Changes
{
    /// <summary>
    /// Modification_Remove must be a Modification_RemoveMember, and Modification_Add a
    /// Modification_AddMember whose target parent is an INet. The accessors cast without checking
    /// and throw InvalidCastException otherwise.
    /// </summary>
    internal class AddRemovePair
    {
        private ChangeManager ChangeManager { get; }
        
        public IModification Modification_Add { get; }

        public IModification Modification_Remove { get; }

        public INetItem Pin_ToAddToNet { get; }

        public AddRemovePair(ChangeManager aChangeManager, IModification aModification_Add, IModification aModification_Remove, INetItem aPin_ToAddToNet)
        {
            ChangeManager = aChangeManager;
            Modification_Add = aModification_Add;
            Modification_Remove = aModification_Remove;
            Pin_ToAddToNet = aPin_ToAddToNet;
        }

        public INetItem Pin_ToRemoveFromNet()
        {
            return (INetItem)((Modification_RemoveMember)Modification_Remove).MemberObject;
        }

        public INet Net_ToGainPin()
        {
            return (INet)((Modification_AddMember)Modification_Add).TargetParent;
        }


        /// <summary>
        /// Taken from the removal; the addition's document is never consulted.
        /// </summary>
        public IDocument TargetDocument
        {
            get
            {
                return Modification_Remove.GetTargetDocument();
            }
        }

        /// <summary>
        /// Both pins need a non-empty part-pin swap id, matching part swap ids and matching
        /// part-pin swap ids, and the document must be a schematic. For example, two pins of one
        /// part both with part-pin id A pass, while ids A and B fail.
        /// </summary>
        public bool ValidForPartSwap()
        {
            // Check that the part swap ids are valid.
            if (String.IsNullOrEmpty(ChangeManagerUtils.GetFromPin_SwapId_PartPin(Pin_ToRemoveFromNet())))
            {
                return false;
            }
            if (String.IsNullOrEmpty(ChangeManagerUtils.GetFromPin_SwapId_PartPin(Pin_ToAddToNet)))
            {
                return false;
            }

            // Must be the same part that is having its pins swapped.
            if (!DXP.StringUtils.SameText(ChangeManagerUtils.GetFromPin_SwapId_Part(Pin_ToRemoveFromNet()), ChangeManagerUtils.GetFromPin_SwapId_Part(Pin_ToAddToNet)))
            {
                return false;
            }

            // The source pin(s) must have the same swap id
            if (!DXP.StringUtils.SameText(ChangeManagerUtils.GetFromPin_SwapId_PartPin(Pin_ToRemoveFromNet()), ChangeManagerUtils.GetFromPin_SwapId_PartPin(Pin_ToAddToNet)))
            {
                return false;
            }

            // Must be a Schematic.
            if (!SchUtils.ObjectIdIsSchDocument(TargetDocument.DM_ObjectKind()))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Serves as the sub-part key in CreateSubPartList, so every valid pair whose removed pin
        /// has the same part id lands in one SubPart.
        /// </summary>
        public string PartId_Old()
        {
            return Pin_ToRemoveFromNet().DM_PartID().ToString();
        }

        public string SwapPartPinId_Old()
        {
            return ChangeManagerUtils.GetFromPin_SwapId_PartPin(Pin_ToRemoveFromNet());
        }

        public string SwapPartPinId_New()
        {
            return ChangeManagerUtils.GetFromPin_SwapId_PartPin(Pin_ToAddToNet);
        }


        public string NetName_Old()
        {
            Modification_RemoveMember modRemove = (Modification_RemoveMember)Modification_Remove;
            // Prefers the removal's parent net; with no parent, the helper derives the name from
            // the pin itself.
            if (modRemove.ParentObject != null)
            {
                return ((INet)modRemove.ParentObject).DM_FullNetName();
            }
            else
            {
                return DMObjectHelper.FullNetName(Pin_ToRemoveFromNet());
            }
        }

        public string NetName_New()
        {
            Modification_AddMember modAdd = (Modification_AddMember)Modification_Add;
            if (modAdd.TargetParent != null)
            {
                return ((INet)modAdd.TargetParent).DM_FullNetName();
            }
            else
            {
                return DMObjectHelper.FullNetName(Pin_ToAddToNet);
            }
        }

        /// <summary>
        /// Adds a single DM_MovePin change on the removal's document, moving the removed pin to the
        /// net that gains a pin. The add and remove modifications themselves are not added here.
        /// </summary>
        public void CreateECO()
        {
            Modification_ChangeObject modRemove;
            IDocument doc;
            TModificationKind modificationKind;

            try
            {
                doc = TargetDocument;
                modificationKind = TModificationKind.DM_MovePin;

                modRemove = new Modification_ChangeObject(doc, modificationKind, Pin_ToRemoveFromNet(), Net_ToGainPin());
                ChangeManager.Modifications.Add(modRemove);
            }
            catch
            {
                // Rethrows unchanged, so a failure before the Add call leaves Modifications as it
                // was.
                throw;
            }
        }


        public string PinDesignator()
        {
            // Empty when there is no pin to add, so the tree text still formats.
            if (Pin_ToAddToNet != null)
            {
                return ChangeManagerUtils.GetPinDesignator(Pin_ToAddToNet);
            }
            else
            {
                return string.Empty;
            }
        }


        public string GetState_TreeDescriptorString()
        {
            // Pads the designator to 10 characters and the old net name to 20 so rows align. For
            // pin 12 moving from GND to VCC this gives "Move 12" plus 8 spaces, " From GND" plus
            // 17 spaces, then " To VCC".
            return $"Move {PinDesignator().PadRight(10)} From {NetName_Old().PadRight(20)} To {NetName_New()}";
        }
    }



    /// <summary>
    /// Holds one group's pairs. NetGroups and SubParts are sorted key/value lists that accept
    /// duplicate keys and are searched by binary search; PinChangePairs and SubParts_Bad are only
    /// created here.
    /// </summary>
    internal class ChangeGroup
    {
        public PinSwapManager PinSwapManager { get; }
        public ChangeManager ChangeManager { get { return PinSwapManager.ChangeManager; } }
        public string Id { get; }
        public List<AddRemovePair> AddRemovePairs { get; }
        public List<PinChangePair> PinChangePairs { get; }
        public List<SubPart> SubParts_Bad { get; }

        public SortedListWithDuplicates<NetGroup> NetGroups { get; }

        public SortedListWithDuplicates<SubPart> SubParts { get; }

        public ChangeGroup(PinSwapManager aPinSwapManager, string aId)
        {
            PinSwapManager = aPinSwapManager;
            Id = aId;
            AddRemovePairs = new List<AddRemovePair>();
            PinChangePairs = new List<PinChangePair>();

            NetGroups = new SortedListWithDuplicates<NetGroup>();
            SubParts = new SortedListWithDuplicates<SubPart>();
            SubParts_Bad = new List<SubPart>();
        }


        public NetGroup FindOrCreateNetGroup(INet aNet)
        {
            NetGroup ret = null;
            string key = aNet.DM_FullNetName();
            var entry = new KeyValuePair<string, NetGroup>(key, null);
            // Searches by full net name with the same comparer used for insertion, so lookup and
            // sorted order agree. A found entry whose value is null still leads to a new group
            // being inserted beside it.
            int i = NetGroups.BinarySearch(entry, SortedListWithDuplicates<NetGroup>.ComparerIgnoreCase);
            if (i >= 0)
            {
                ret = NetGroups[i].Value;
            }
            if (ret == null)
            {
	        ret = new NetGroup(this, key);
	        NetGroups.AddToSorted(new KeyValuePair<string, NetGroup>(key, ret), SortedListWithDuplicates<NetGroup>.ComparerIgnoreCase);
            }
            return ret;
        }


        public void CreateSubPartList()
        {
            // Rebuilt from scratch on each call, so it reflects AddRemovePairs as they are now.
            SubParts.Clear();

            int cnt, n;

            cnt = AddRemovePairs.Count;
            for (int i = 0; i < cnt; i++)
            {
                AddRemovePair addRemovePair = AddRemovePairs[i];

                // Is schematic document?
                if (!SchUtils.ObjectIdIsSchDocument(addRemovePair.TargetDocument.DM_ObjectKind()))
                {
                    // No sub-part swap. Whole-part swap.
                    continue;
                }

                // Check swap ids for valid value.
                if (!addRemovePair.ValidForPartSwap())
                {
                    continue;
                }

                // Groups by old part id, and within a sub-part sorts pairs by old part-pin swap
                // id. Two pairs with part id 2 and swap ids B then A end up in one SubPart ordered
                // A, B.
                GetOrCreateSubPart(SubParts, addRemovePair.PartId_Old()).AddRemovePairs.AddToSorted(
                    new KeyValuePair<string, AddRemovePair>(addRemovePair.SwapPartPinId_Old(), addRemovePair),
                    SortedListWithDuplicates<AddRemovePair>.ComparerIgnoreCase);
            }

            // Key fields are set only after every pair has been grouped, because a sub-part can
            // receive pairs from anywhere in the loop.
            n = SubParts.Count;
            for (int i = 0; i < n; i++)
            {
                SubParts[i].Value.SetState_KeyFields();
            }

            SubPart GetOrCreateSubPart(SortedListWithDuplicates<SubPart> list, string partId)
            {
                SubPart ret;

                var entry = new KeyValuePair<string, SubPart>(partId, null);
                int i = list.BinarySearch(entry, SortedListWithDuplicates<SubPart>.ComparerIgnoreCase);
                if (i >= 0)
                {
                    ret = list[i].Value;
                }
                else
                {
                    ret = new SubPart(this);
                    list.AddToSorted(new KeyValuePair<string, SubPart>(partId, ret), SortedListWithDuplicates<SubPart>.ComparerIgnoreCase);
                }

                return ret;
            }
        }

        public void FindSubPartIdChanges()
        {
            List<SubPart> allSubParts = new List<SubPart>();

            allSubParts.Capacity = SubParts.Count;

            for (int i = 0, n = SubParts.Count; i < n; i++)
            {
                allSubParts.Add(SubParts[i].Value);
            }

            // Cycles are searched over a snapshot list of all sub-parts taken from SubParts.
            SubPartCycles spc = new SubPartCycles() { SubParts = allSubParts };
            List<List<SubPart>> cycles = spc.FindCycles(allSubParts);

            // Need to find cycle linking.
            for (int i = 0, n = cycles.Count; i < n; i++)
            {
                List<SubPart> subPartCycle = cycles[i];

                // Cycles with fewer than two sub-parts are skipped. Otherwise each member
                // references the next and the last wraps to the first, e.g. [A, B, C] gives A to
                // B, B to C, C to A.
                if (subPartCycle.Count >= 2)
                {
                    for (int j = 0, m = subPartCycle.Count - 1; j < m; j++)
                    {
                        SubPart p1 = subPartCycle[j];
                        SubPart p2 = subPartCycle[j + 1];

                        p1.ReferenceSubPart = p2;
                    }

                    SubPart p1n = subPartCycle[subPartCycle.Count - 1];
                    SubPart p2n = subPartCycle[0];

                    p1n.ReferenceSubPart = p2n;
                }
            }
        }
    }
}
