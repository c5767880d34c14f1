/*
 * Groups the add/remove pin pairs that belong to one part, builds a before and an after text
 * signature from all of that part's pins, and can queue a part-change modification that points at
 * another sub-part. SubPartCycles links sub-parts wherever one's after signature matches another's
 * before signature, and gives CycleAlgorithm that neighbour relation and the visited flag.
 * SetState_KeyFields has to run on every sub-part before neighbours are asked for, because the key
 * fields start out as empty strings that would all match each other. ReferenceSubPart has to be
 * set before CreateECO will do anything.
 */
using System.Collections.Generic;
using DXP;
using RT_Workspace;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Changes
{
    /// <summary>
    /// This is a component. list of pins that need to be swapped.
    /// Examle:
    /// CPU
    ///    SlotB.E17  CPU000036BAL_CPT      ->   PSU.L13   VCC3P3_MAIN
    ///    SlotB.F11  CPU000036BAL_CPT      ->   PSU.L13   VCC3P3_MAIN
    ///    SlotB.F13  CPU000036BAL_CPT      ->   PSU.L13   VCC3P3_MAIN
    ///    SlotB.E17  CPU000036BAL_CPT      <-   PSU.P6    VCC3P3_MAIN
    ///    SlotB.T10  CPU000036BAL_CPT      <-   PSU.P6    VCC3P3_MAIN
    ///    SlotB.V10  CPU000036BAL_CPT      <-   PSU.P6    VCC3P3_MAIN
    /// </summary>
    internal class SubPart
    {
        private ChangeGroup ChangeGroup { get; }

        /// <summary>
        /// When null, PartId_New and Part_Reference fall back to this sub-part's own part id and
        /// part.
        /// </summary>
        public SubPart ReferenceSubPart { get; set; }
        /// <summary>
        /// Read and written only through the SubPartCycles overrides.
        /// </summary>
        public bool Visited { get; set; }

        public string KeyField_Before { get; private set; }
        public string KeyField_After { get; private set; }

        /// <summary>
        /// PartId_Old, Part_ChangeTo and TargetDocument read only the first entry, so each of them
        /// needs at least one pair here.
        /// </summary>
        public SortedListWithDuplicates<AddRemovePair> AddRemovePairs { get; }

        public ChangeManager ChangeManager { get { return ChangeGroup.ChangeManager; } }

        #region Initialization
        public SubPart(ChangeGroup aChangeGroup)
        {
            ChangeGroup = aChangeGroup;

            AddRemovePairs = new SortedListWithDuplicates<AddRemovePair>();
            ReferenceSubPart = null;
            KeyField_Before = string.Empty;
            KeyField_After = string.Empty;
        }

        public void SetState_KeyFields()
        {
            // Linear search that compares each pair's removed pin to pin1 by reference. The first
            // match is returned, and null is returned if no pair removes this pin.
            AddRemovePair FindAddRemoveForPin(INetItem pin1)
            {
                // look in the SortedListWithDuplicates<AddRemovePair>
                // find a specific AddRemovePair for this pin1
                int i, iCount = AddRemovePairs.Count;
                for (i = 0; i < iCount; i++)
                {
                    AddRemovePair addRemovePair = AddRemovePairs[i].Value;
                    if (pin1 == addRemovePair.Pin_ToRemoveFromNet())
                    {
                        return addRemovePair;
                    }
                }

                return null;
            }

            PinSwapLogger.Log("SetState_KeyFields:" + ChangeGroup.Id + ":" + PartId_Old());

            KeyField_Before = string.Empty;
            KeyField_After = string.Empty;

            SortedListWithDuplicates<INetItem> SortedPins = new SortedListWithDuplicates<INetItem>();
            // The sorted list sets the order of the tokens, so two sub-parts with the same pins
            // and nets produce identical key strings.
            ChangeManagerUtils.GetAllPinsWithSamePartId(PartId_Old(), Part_ChangeTo(), SortedPins);
            int i_sortedPins, iCount = SortedPins.Count;
            for (i_sortedPins = 0; i_sortedPins < iCount; i_sortedPins++)
            {
                INetItem pin = SortedPins[i_sortedPins].Value;

                PinSwapLogger.Log("AddedSortedPin:" + ChangeManagerUtils.GetPinDescription(pin));
                AddRemovePair addRemovePair = FindAddRemoveForPin(pin);
                string HTML_BeforePart;
                string HTML_AfterPart;
                // A pin with no pair keeps its current swap id and net, so its token is the same
                // on both sides.
                if (addRemovePair == null)
                {
                    // The net name is padded to at least 10 characters, so a net named GND is
                    // followed by seven spaces and tokens line up.
                    HTML_BeforePart = ChangeManagerUtils.GetFromPin_SwapId_PartPin(pin) + ":" + pin.FullNetName().PadRight(10);
                    HTML_AfterPart = HTML_BeforePart;
                }
                else
                {
                    // A paired pin contributes its old swap id and net before the change and its
                    // new ones after it.
                    HTML_BeforePart = addRemovePair.SwapPartPinId_Old() + ":" + addRemovePair.NetName_Old().PadRight(10);
                    HTML_AfterPart = addRemovePair.SwapPartPinId_New() + ":" + addRemovePair.NetName_New().PadRight(10);
                }

                // A space goes only between tokens, so three pins give three tokens joined by two
                // spaces with no leading space.
                if (i_sortedPins > 0)
                {
                    KeyField_Before += " ";
                    KeyField_After += " ";
                }
                KeyField_Before += HTML_BeforePart;
                KeyField_After += HTML_AfterPart;
            }

            PinSwapLogger.Log("    KeyField_Before: " + KeyField_Before);
            PinSwapLogger.Log("    KeyField_After : " + KeyField_After);
            PinSwapLogger.Log(string.Empty);
        }

        public string PartId_Old()
        {
            return AddRemovePairs[0].Value.PartId_Old();
        }

        /// <summary>
        /// The new id comes from the reference sub-part's old id, which names the part this one
        /// takes over.
        /// </summary>
        public string PartId_New()
        {
            if (ReferenceSubPart != null)
                return ReferenceSubPart.PartId_Old();
            return PartId_Old();
        }

        public IPart Part_ChangeTo()
        {
            return AddRemovePairs[0].Value.Pin_ToRemoveFromNet().DM_Part();
        }

        private IPart Part_Reference()
        {
            if (ReferenceSubPart != null)
                return ReferenceSubPart.Part_ChangeTo();
            return Part_ChangeTo();
        }

        private IDocument TargetDocument()
        {
            return AddRemovePairs[0].Value.Modification_Remove.GetTargetDocument();
        }

        /// <summary>
        /// A sub-part with no reference, or one that references itself, has nothing to swap with,
        /// so CreateECO skips it.
        /// </summary>
        public bool CanBeSwapped()
        {
            if (ReferenceSubPart == null) return false;
            if (ReferenceSubPart == this) return false;
            return true;
        }
        #endregion Initialization

        #region ECO Implementation
        /*
         * Pre condition:
         * The child subparts are already in some order
         * they must not change, since ChangeTo and Reference links are at is.
         * 
         * Post condition:
         *  A mod DocPartChanged has been added to the process that describes change of two objects.
         */
        public void CreateECO()
        {
            // Sub-parts that cannot be swapped add no modification.
            if (!CanBeSwapped())
                return;

            try
            {
                // create a Modification_ChangeObject
                IModification aModification = new Modification_ChangeObject(TargetDocument(),
                    TModificationKind.eModificationKind_DocPartChanged, 
                    Part_ChangeTo(),
                    Part_Reference(),
                    null);

                // add it to ChangeManager.Modifications
                ChangeManager.Modifications.Add(aModification);
            }
            catch 
            {
                throw;
            }
        }
        #endregion ECO Implementation
    }

        // A key field marks which two Parts need to be reordered.
        // Collect a set of objects that have a relative key field.
        internal class SubPartCycles : CycleAlgorithm<SubPart>
        {      
            /// <summary>
            /// Must be assigned before the cycle search runs, because GetNeighbours scans this
            /// list.
            /// </summary>
            public List<SubPart> SubParts { get; set; }

            public SubPartCycles()
            {
            }

            protected override void SetVisited(SubPart node, bool value)
            {
                node.Visited = value;
            }

            protected override bool GetVisited(SubPart node)
            {
                return node.Visited;
            }

            /// <summary>
            /// Links node to every sub-part whose before key matches node's after key as judged by
            /// StringUtils.SameText. The node itself can be returned when none of its pins change,
            /// since its two keys are then equal. Each call scans the whole list.
            /// </summary>
            protected override List<SubPart> GetNeighbours(SubPart node)
            {
                List<SubPart> res = new List<SubPart>();
                int i, size = SubParts.Count;
                for (i = 0; i < size; i++)
                {
                    SubPart p = SubParts[i];
                    if (StringUtils.SameText(p.KeyField_Before, node.KeyField_After))
                    {
                        res.Add(p);
                    }
                }
                return res;
            }
        }
}
