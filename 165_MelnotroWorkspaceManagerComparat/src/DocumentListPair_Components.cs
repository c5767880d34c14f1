using System;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    internal abstract class DocumentListPair_Components : DocumentListPair
    {
        #region CornerStone

        public DocumentListPair_Components(Comparator_Abstract aComparator, DMObjectList aTargetList, DMObjectList aReferenceList) : base(aComparator, aTargetList, aReferenceList)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Matched reference and target pins get the same search id, and unmatched pins get an
        /// empty one, so a pin can be cross-probed to its counterpart.
        /// </summary>
        public void UpdateSearchIdsForMatchedParts()
        {
            // Define a local action for processing matched components
            void ProcessMatchedComponent(Component component, Int32 index)
            {
                if (component == null) return;
                // The search id joins the matched pair index with the upper-cased pin id; for pair
                // 3 and pin id "a1" it is "COMP3-A1".
                for (Int32 i = 0, icount = component.Pins.Count; i < icount; i++)
                {
                    Pin pin = (Pin)component.Pins[i];
                    if (pin != null) pin.SearchId = String.Format("COMP{0}-{1}", index, pin.Id.ToUpper());
                }
            }

            Action<DMObject> lOnUpdateSearchIds = delegate (DMObject aObject)
            {
                // Continue when there is a component.
                if (aObject == null) return;
                // Set to empty for a component not found in a matched pair.
                Component aComponent = (Component)aObject;
                for (Int32 i = 0, icount = aComponent.Pins.Count; i < icount; i++)
                {
                    Pin pin = (Pin)aComponent.Pins[i];
                    if (pin != null) pin.SearchId = string.Empty;
                }
            };

            // Clear the SearchId values for the pins of unmatched components.
            UnMatchedObjects_Reference.ForEach(lOnUpdateSearchIds);
            // Unmatched pins are cleared first, so any search id left over from an earlier run
            // does not survive on them.
            UnMatchedObjects_Target.ForEach(lOnUpdateSearchIds);

            for (Int32 i = 0, icount = MatchedPairs.Count; i < icount; i++)
            {
                MatchedPair pPair = MatchedPairs[i];
                Component referenceComponent = (Component)pPair.ReferenceObject;
                Component targetComponent = (Component)pPair.TargetObject;

                // When a reuse block is changed the component also appears as a "changed" component. To prevent this cross
                // probe issue the component's pin search ids are not set.
                ListPair_ReuseBlock listPairReuseBlock = GetListPair_ReuseBlocks();
                // Pairs whose reuse block PCB item revision changed are skipped, and their pins
                // keep whatever search id they already held.
                if (listPairReuseBlock != null)
                {
                    var lReferenceReuseBlock = listPairReuseBlock.FindReferenceReuseBlockByComponent(referenceComponent);
                    if (lReferenceReuseBlock != null && ListPair_ReuseBlock.IsReuseBlockPcbItemRevisionChanged(listPairReuseBlock.FindTargetReuseBlockByComponent(targetComponent), lReferenceReuseBlock))
                        continue;
                }

                // Both components share the pair index i, which is what makes their pins' search
                // ids equal.
                ProcessMatchedComponent(referenceComponent, i);
                ProcessMatchedComponent(targetComponent, i);
            }
        }

        #endregion
    }
}
