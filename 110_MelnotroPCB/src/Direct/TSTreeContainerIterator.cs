/*
 * Iterates a TSTreeContainer through a snapshot: First rebuilds the owner when it asks for one,
 * then copies the items touching the filter rectangle into the hit list, and Next steps through
 * that list. Items inserted or deleted after First are seen only when First is called again.
 */
using Melnotro.Pcb.DataModel.Wrappers;
using System.Collections.Generic;

namespace Melnotro.Pcb.Direct
{
    public class TSTreeContainerIterator : TContainerIteratorBase
    {
        private int FCurrentHitIndex;

        /// <summary>
        /// Creates the hit list; the other two constructors create it as well, so First works on
        /// all of them.
        /// </summary>
        public TSTreeContainerIterator(TSTreeContainer aContainer) : base(aContainer)
        {
            fHitList = new List<ContainedObject>();
            FCurrentHitIndex = -1;
        }

        public TSTreeContainerIterator(TContainer aContainer) : base(aContainer)
        {
            fHitList = new List<ContainedObject>();
        }

        public TSTreeContainerIterator()
        {
            fHitList = new List<ContainedObject>();
        }

        public override Pcb.DataModel.Wrappers.ContainedObject First()
        {
            if (((TContainer)fOwnerContainer).RequiresRebuild())
            {
                ((TContainer)fOwnerContainer).Rebuild();
            }
            // The owner is cast to TSTreeContainer next, which throws InvalidCastException when
            // the TContainer constructor was given another container type.
            ContainedObject firstObject = null;
            fHitList.Clear();
            ((TSTreeContainer)fOwnerContainer).GetState_TouchingObjects(x1, y1, x2, y2, fHitList);
            FCurrentHitIndex = 0;
            if (FCurrentHitIndex < fHitList.Count)
            {
                firstObject = fHitList[FCurrentHitIndex];
            }
            return firstObject;
        }

        public override Pcb.DataModel.Wrappers.ContainedObject Next()
        {
            ContainedObject nextObject = null;
            // Past the end, and before any First while the list is still empty, this returns null.
            FCurrentHitIndex++;
            if (FCurrentHitIndex < fHitList.Count)
            {
                nextObject = fHitList[FCurrentHitIndex];
            }
            return nextObject;
        }

        public override void ChangeOwnerContainer(TContainer newOwner)
        {
            base.ChangeOwnerContainer(newOwner);
            FCurrentHitIndex = -1;
        }
    }
}
