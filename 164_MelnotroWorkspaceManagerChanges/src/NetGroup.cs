/*
 * Pairs pin-add modifications with pin-remove modifications for one net, and each pair becomes a
 * PinChangePair. The ChangeGroup supplies the PinSwapManager and, through it, the ChangeManager.
 * The two ModificationList properties are filled outside this class and then read by
 * Build_PinChangePairs. That method resets the used flags, matches entries in two passes, and adds
 * each resulting pair to both the PinSwapManager and the ChangeGroup.
 */
using RT_Workspace;
using DXP;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Changes
{
    /// <summary>
    /// Groups the Remove Pin and Add Pin modifications for a specific target net.
    /// </summary>
    class NetGroup
    {
        /// <summary>
        /// PinSwapManager and ChangeManager are both read through this group, so it must be
        /// non-null before any pairing.
        /// </summary>
        ChangeGroup ChangeGroup { get; }
        PinSwapManager PinSwapManager { get { return ChangeGroup.PinSwapManager; } }

        /// <summary>
        /// The name of the Net the modifications and pins are grouped to.
        /// </summary>
        public string NetName { get; }

        /// <summary>
        /// Add Pin modifications.
        /// </summary>
        public ModificationList Modifications_NodesToAdd { get; }

        /// <summary>
        /// Remove Pin modifications.
        /// </summary>
        public ModificationList Modifications_NodesToRemove { get; }
        public ChangeManager ChangeManager { get { return PinSwapManager.ChangeManager; } }

        public NetGroup(ChangeGroup aChangeGroup, string aNetName)
        {
            ChangeGroup = aChangeGroup;
            NetName = aNetName;
            Modifications_NodesToAdd = new ModificationList();
            Modifications_NodesToRemove = new ModificationList();
        }

        /// <summary>
        /// The pairing loop steps from MatchMethodConsts.First to Last by incrementing, so the
        /// declared order of these members decides which passes run and in what order.
        /// </summary>
        private enum MatchMethod
        {
            eMatchBy_PinSwapId,
            eMatchBy_Any,
        }
        private static class MatchMethodConsts
        {
            public const MatchMethod First = MatchMethod.eMatchBy_PinSwapId;
            public const MatchMethod Last = MatchMethod.eMatchBy_Any;
        }

        /// <summary>
        /// Each pass tests every add entry against every remove entry. Entries marked used are
        /// skipped, so within one call a modification joins at most one pair. Example: adds A1 and
        /// A2, removes R1 and R2, and A2 shares a swap id with R1. Pass one pairs A2 with R1, and
        /// pass two pairs the leftovers A1 and R2 by list order.
        /// </summary>
        public void Build_PinChangePairs()
        {
            // Under eMatchBy_Any every pair is accepted, so the last pass pairs leftovers purely
            // by their position in the lists.
            bool ModificationsMatchByPin(INetItem pin_Reference1, INetItem pin_ToChange1, MatchMethod matchMethod1)
            {
                PinSwapLogger.Log($"    Test    {pin_ToChange1.DM_ShortDescriptorString()} Against {pin_Reference1.DM_ShortDescriptorString()}");

                switch (matchMethod1)
                {
                    case MatchMethod.eMatchBy_PinSwapId:
                        PinSwapLogger.Log("    By PinSwapId Only");
                        PinSwapLogger.Log("       SwapId_Pin:" + ChangeManagerUtils.GetFromPin_SwapId_Pin(pin_ToChange1));
                        PinSwapLogger.Log("       SwapId_Pin:" + ChangeManagerUtils.GetFromPin_SwapId_Pin(pin_Reference1));
                        if (StringUtils.SameText(
                            ChangeManagerUtils.GetFromPin_SwapId_Pin(pin_ToChange1),
                            ChangeManagerUtils.GetFromPin_SwapId_Pin(pin_Reference1)))
                        {
                            PinSwapLogger.Log("Matched");
                            return true;
                        }
                        break;
                    case MatchMethod.eMatchBy_Any:
                        PinSwapLogger.Log("    By Any");
                        return true;
                }
                return false;
            }

            // Clears flags left by an earlier call; without this, entries paired before would be
            // skipped.
            Modifications_NodesToAdd.SetState_NotUsed();
            Modifications_NodesToRemove.SetState_NotUsed();

            for (MatchMethod matchMethod = MatchMethodConsts.First; matchMethod <= MatchMethodConsts.Last; matchMethod++)
            {
                int NodesToAddCount = Modifications_NodesToAdd.UnsortedModifications.Count;
                for (int i = 0; i < NodesToAddCount; i++)
                {
                    Modification_AddMember modification_AddMember = (Modification_AddMember)Modifications_NodesToAdd.UnsortedModifications[i];
                    int NodesToRemoveCount = Modifications_NodesToRemove.UnsortedModifications.Count;

                    for (int j2 = 0; j2 < NodesToRemoveCount; j2++)
                    {
                        Modification_RemoveMember modification_RemoveMember = (Modification_RemoveMember)Modifications_NodesToRemove.UnsortedModifications[j2];

                        // An entry is paired only when both target documents are schematic
                        // documents; other entries stay unused.
                        if (!modification_AddMember.GetUsed() && !modification_RemoveMember.GetUsed() &&
                            SchUtils.ObjectIdIsSchDocument(modification_AddMember.TargetDocument.DM_ObjectKind())
                            && SchUtils.ObjectIdIsSchDocument(modification_RemoveMember.TargetDocument.DM_ObjectKind()))

                        {
                            INetItem pin_ToChange = (INetItem)modification_RemoveMember.MemberObject;
                            INetItem pin_Reference = (INetItem)modification_AddMember.ReferenceMember;

                            // Replaces the reference pin with the one PinSwapManager finds by the
                            // same physical designator; when none is found, this comparison is
                            // skipped.
                            pin_Reference = (INetItem)PinSwapManager.FindPin_Target(ChangeManagerUtils.PinPhysicalDesignator(pin_Reference));

                            if (pin_Reference != null)
                            {
                                if (ModificationsMatchByPin(pin_ToChange, pin_Reference, matchMethod))
                                {
                                    // Marking both entries stops either from matching again in
                                    // this pass or a later one.
                                    modification_AddMember.SetUsed(true);
                                    modification_RemoveMember.SetUsed(true);

                                    PinChangePair NewPinChangePair = new PinChangePair(ChangeManager, modification_AddMember, modification_RemoveMember, pin_ToChange, pin_Reference);
                                    PinSwapManager.PinChangePairs.Add(NewPinChangePair);
                                    // The same pair object goes into both lists.
                                    ChangeGroup.PinChangePairs.Add(NewPinChangePair);
                                }
                            }
                        }
                    }
                }
            }

            PinSwapLogger.SaveLogFile();
        }
    }
}
