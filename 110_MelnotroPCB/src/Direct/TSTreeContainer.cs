/*
 * Spatial container holding items in two places: a tree rooted at FHead, built by Rebuild, and the
 * FOverFlow list, where Insert appends items until the next rebuild. At, IndexOf and the
 * iterator's First rebuild first when the overflow holds more items than FRebuildThreshold, which
 * starts at 0, so any pending insert triggers one; a rebuild pours the tree's items back into the
 * overflow and builds a fresh tree from all of them. Area queries search the tree and then test
 * each overflow item directly. FCachedCount keeps the item count, with -1 meaning it must be
 * recounted.
 */
using Melnotro.Pcb.Common;
using AbstractContainer;
using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;
using System.Collections.Generic;

namespace Melnotro.Pcb.Direct
{
    public class TSTreeContainer : TContainerBase
    {
        public TSTreeContainer()
        {
            fContainerKind = TContainerKind.eSTree;
            InvalidateCount();
            FHead = null;
            FOverFlow = new List<ContainedObject>();
            // With FResolution 1, Rebuild_Recursive splits every list of two or more items, so
            // each leaf of a rebuilt tree holds one item.
            FResolution = 1;
            FRebuildThreshold = 0;
            FOnGetState_CustomBoundingRectangle = null;
        }

        public sealed override void Insert(object p)
        {
            FOverFlow.Add((ContainedObject)p);
            // A valid cached count just grows by one; an invalid one stays invalid and is
            // recounted by Count.
            if (FCachedCount >= 0)
            {
                FCachedCount++;
            }
            else
            {
                InvalidateCount();
            }
        }

        public sealed override void Delete(object p)
        {
            TCoordRectWrapper rect = default;
            if (p is null)
            {
                return;
            }
            // The count is dropped before anything else, even when the item is not found.
            InvalidateCount();
            // Items still waiting in the overflow are removed there first, one occurrence per
            // call.
            if (FOverFlow.IndexOf((ContainedObject)p) >= 0)
            {
                FOverFlow.Remove((ContainedObject)p);
                return;
            }
            if (FHead is null)
            {
                return;
            }
            // A tree made of a single leaf chain loses only its head leaf; any other items chained
            // behind it are kept.
            if (FHead.Kind == TStreeNodeKind.eSTreeLeaf && FHead.Item == p)
            {
                if (FHead.Next is null)
                {
                    KillTree();
                }
                else
                {
                    FHead = FHead.Next;
                }
                return;
            }
            // The item's current rectangle, prepared with CorrectPoints as node rectangles are,
            // guides the first search into intersecting subtrees only; if the item's bounds differ
            // from those stored at the last rebuild that search can miss it, so a second pass
            // walks the whole tree.
            GetState_CustomBoundingRectangle((ContainedObject)p, ref rect.lx, ref rect.ly, ref rect.hx, ref rect.hy);
            TRectUtils.CorrectPoints(ref rect);
            bool targetFound = false;
            SpatialTreeHelpers.Delete_Recursive(ref FHead, rect, (ContainedObject)p, ref targetFound, true);
            if (!targetFound)
            {
                SpatialTreeHelpers.Delete_Recursive(ref FHead, rect, (ContainedObject)p, ref targetFound, false);
            }
        }

        public sealed override void DeleteAll()
        {
            KillTree();
            FOverFlow.Clear();
            InvalidateCount();
        }

        public sealed override object At(int i)
        {
            // Indexes follow the tree's depth-first order, SubA before SubB, and cover only items
            // in the tree; an i past the end or negative gives null.
            if (RequiresRebuild())
            {
                Rebuild();
            }
            int count = 0;
            ContainedObject foundObject = null;
            SpatialTreeHelpers.At_Recursive(FHead, ref foundObject, ref count, ref i);
            return foundObject;
        }

        public sealed override int IndexOf(object p)
        {
            if (RequiresRebuild())
            {
                Rebuild();
            }
            int count;
            int theIndex =-1;
            count = 0;
            // Returns -1 when the item is not in the tree.
            SpatialTreeHelpers.IndexOf_Recursive(FHead, (ContainedObject)p, ref count, ref theIndex);
            return theIndex;
        }

        public sealed override int Count()
        {
            int count = 0;
            // Example: after a rebuild of 7 items and 2 inserts the cache is invalid, so the tree
            // walk gives 7, the overflow adds 2 and 9 is cached.
            if (FCachedCount >= 0)
            {
                count = FCachedCount;
            }
            else
            {
                SpatialTreeHelpers.Count_Recursive(FHead, ref count);
                count += FOverFlow.Count;
                FCachedCount = count;
            }
            return count;
        }

        public sealed override void Rebuild()
        {
            // MoveIntoOverflow must come first so the items already in the tree join the new ones;
            // the overflow is cleared only after the linked list has been built from it.
            MoveIntoOverflow();
            STreeNode normalList = CreateLinkedListFromOverFlow();
            FOverFlow.Clear();
            FHead = SpatialTreeHelpers.Rebuild_Recursive(normalList, TreeNodeComparer.TSpatialSortDirection.eFromLeft, FResolution);
            InvalidateCount();
        }

        public sealed override bool RequiresRebuild()
        {
            bool rebuildIsNeeded = false;
            if (FOverFlow.Count > FRebuildThreshold)
            {
                rebuildIsNeeded = true;
            }
            return rebuildIsNeeded;
        }

        public override void FreeAll() => DeleteAll();

        public sealed override void ProcessItems(ItemMethod proc) => new TSTreeContainerIterator(this).ProcessItems(proc);

        public sealed override void ProcessItemsAllowAbort(ItemFuncMethod funcMethod)
        {
            TSTreeContainerIterator i;
            ContainedObject o;
            var processingAborted = false;
            i = new TSTreeContainerIterator(this);
            o = (ContainedObject)i.First();
            // When funcMethod returns true the next item is still fetched but not processed.
            while (o != null && processingAborted == false)
            {
                processingAborted = funcMethod.Invoke(o);
                o = (ContainedObject)i.Next();
            }
        }

        public sealed override TContainerIterator CreateIterator() => new TSTreeContainerIterator(this);

        private void InvalidateCount() => FCachedCount = -1;

        private void MoveIntoOverflow()
        {
            SpatialTreeHelpers.MoveIntoOverflow_Recursive(FHead, FOverFlow);
            KillTree();
        }

        private STreeNode CreateLinkedListFromOverFlow()
        {
            STreeNode aNode;
            ContainedObject o;
            STreeNode normalListHead = null;
            // Each non-null overflow item becomes a leaf node carrying its rectangle after
            // CorrectPoints; prepending makes the list run in reverse overflow order, which does
            // not matter because Rebuild_Recursive sorts it.
            for (int i = 0, loopTo = FOverFlow.Count; i < loopTo; i++)
            {
                o = FOverFlow[i];
                if (o is object)
                {
                    aNode = new STreeNode();
                    if (aNode is object)
                    {
                        aNode.Kind = TStreeNodeKind.eSTreeLeaf;
                        aNode.Item = o;
                        GetState_CustomBoundingRectangle(o, ref aNode.BoundingRect.lx, ref aNode.BoundingRect.ly, ref aNode.BoundingRect.hx, ref aNode.BoundingRect.hy);
                        TRectUtils.CorrectPoints(ref aNode.BoundingRect);
                        aNode.Next = normalListHead;
                        normalListHead = aNode;
                    }
                }
            }
            return normalListHead;
        }

        private void KillTree()
        {
            SpatialTreeHelpers.KillTree_Node(FHead);
            FHead = null;
            InvalidateCount();
        }

        public void GetState_TouchingObjects(int lowX, int lowY, int highX, int highY, List<ContainedObject> aCollection)
        {
            // The search rectangle is built as given, low coordinates as Left and Bottom, high as
            // Right and Top; overflow items are tested one by one with freshly computed rectangles
            // because they have no tree nodes yet.
            TCoordRectWrapper searchRect = new(), overFlowRect = new();
            searchRect.Left = lowX;
            searchRect.Bottom = lowY;
            searchRect.Right = highX;
            searchRect.Top = highY;
            if (FHead is object)
            {
                SpatialTreeHelpers.GetState_TouchingObjects_Recursive(FHead, searchRect, aCollection);
            }
            {
                ContainedObject anObj;
                int i = 0, iTo = FOverFlow.Count;
                for (; i < iTo; i++)
                {
                    anObj = FOverFlow[i];
                    if (anObj is object)
                    {
                        GetState_CustomBoundingRectangle(anObj, ref overFlowRect.lx, ref overFlowRect.ly, ref overFlowRect.hx, ref overFlowRect.hy);
                        TRectUtils.CorrectPoints(ref overFlowRect);
                        if (TRectUtils.DoRectsIntersect(overFlowRect, searchRect))
                        {
                            aCollection.Add(anObj);
                        }
                    }
                }
            }
        }

        private void GetState_CustomBoundingRectangle(ContainedObject containedObject, ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            // A delegate set through OnGetState_CustomBoundingRectangle takes precedence over the
            // item's own bounding rectangle for building, deleting and querying alike.
            if (OnGetState_CustomBoundingRectangle is object)
            {
                OnGetState_CustomBoundingRectangle.Invoke(containedObject, ref lowX, ref lowY, ref highX, ref highY);
                return;
            }
            containedObject.GetState_BoundingRectangle(ref lowX, ref lowY, ref highX, ref highY);
        }

        private int FCachedCount;
        private STreeNode FHead;
        private ushort FResolution;
        private int FRebuildThreshold;
        private OnGetState_CustomBoundingRectangle FOnGetState_CustomBoundingRectangle;
        private List<ContainedObject> FOverFlow = new List<ContainedObject>();

        protected sealed override int GetRebuildThreshold() => FRebuildThreshold;

        protected sealed override void SetRebuildThreshold(int value) => FRebuildThreshold = value;

        public OnGetState_CustomBoundingRectangle OnGetState_CustomBoundingRectangle { get => FOnGetState_CustomBoundingRectangle; set => FOnGetState_CustomBoundingRectangle = value; }
    }
}
