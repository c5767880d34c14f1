/*
 * Shared iterator state: the owner container, a spatial filter rectangle, a hit list for
 * subclasses to fill, and a list of items queued for deletion. SetState_FilterArea stores a
 * clipped rectangle that subclasses use when collecting items, and ProcessItems and
 * ProcessItemsAllowAbort drive the subclass's First and Next.
 */
using Melnotro.Pcb.DataModel.Wrappers;
using System.Collections.Generic;

namespace Melnotro.Pcb.Direct
{
    public abstract class TContainerIteratorBase : TContainerIterator
    {
        protected TContainer fOwnerContainer = null;
        protected List<ContainedObject> FDeletedItems;
        protected List<ContainedObject> fHitList = null;
        protected bool fSpatialFilterIsSet = false;

        public int x1 = default;
        public int y1 = default;
        public int x2 = default;
        public int y2 = default;

        private void RemoveDeletedItems()
        {
            if (FDeletedItems.Count == 0)
            {
                return;
            }
            foreach (ContainedObject item in FDeletedItems)
            {
                this.fOwnerContainer.Delete(item);
            }
            FDeletedItems.Clear();
        }

        public TContainerIteratorBase(TContainer aContainer)
        {
            this.fOwnerContainer = aContainer;
            // Until SetState_FilterArea is called the rectangle spans these wide default bounds
            // and fSpatialFilterIsSet stays false.
            this.x1 = -1073741822;
            this.y1 = -1073741822;
            this.x2 = 1073741822;
            this.y2 = 1073741822;
            this.fSpatialFilterIsSet = false;
            fHitList = null;
            FDeletedItems = new List<ContainedObject>();
        }

        public TContainerIteratorBase()
        {
        }

        public override void ProcessItems(ItemMethod method)
        {
            for (var item = First(); item is object; item = Next())
            {
                method.Invoke(item);
            }
        }

        public override void ProcessItemsAllowAbort(ItemFuncMethod funcMethod)
        {
            ContainedObject item;
            var processingAborted = false;
            // The abort flag is set after the current item is handled and Next runs before the
            // test, so when funcMethod returns true one more item is fetched but not passed to it.
            for (item = First(); item is object && !processingAborted; processingAborted = funcMethod.Invoke(item), item = Next()) ;
        }

        public override void SetState_FilterArea(int ax1, int ay1, int ax2, int ay2)
        {
            // Each coordinate is clamped on its own, for example an ax1 of -2000000000 becomes
            // -999990000; the corners are not reordered.
            CoordClipper.ClipCoord(ref ax1, -999990000, 999990000);
            CoordClipper.ClipCoord(ref ay1, -999990000, 999990000);
            CoordClipper.ClipCoord(ref ax2, -999990000, 999990000);
            CoordClipper.ClipCoord(ref ay2, -999990000, 999990000);
            this.x1 = ax1;
            this.y1 = ay1;
            this.x2 = ax2;
            this.y2 = ay2;
            this.fSpatialFilterIsSet = true;
        }

        /// <summary>
        /// Only records the item; nothing is removed from the owner container here.
        /// </summary>
        public override void Delete(ContainedObject p) => FDeletedItems.Add(p);

        public override void ChangeOwnerContainer(TContainer newOwner)
        {
            // Switching owner resets the filter to the defaults and drops any hit list contents
            // and queued deletions from the old owner.
            fOwnerContainer = newOwner;
            x1 = -1073741822;
            y1 = -1073741822;
            x2 = 1073741822;
            y2 = 1073741822;
            fSpatialFilterIsSet = false;
            if (fHitList is object)
            {
                fHitList.Clear();
            }
            FDeletedItems.Clear();
        }

        public bool SpatialFilterIsSet
        {
            get =>
                this.fSpatialFilterIsSet;
            set =>
                this.fSpatialFilterIsSet = value;
        }
    }
}
