/*
 * Recursive operations over the spatial tree built from STreeNode: counting, indexing, deleting,
 * area queries and rebuilding. Inner nodes (eSTreeNode) link children SubA and SubB and keep a
 * rectangle covering both; a leaf (eSTreeLeaf) starts a chain of leaf nodes linked through Next,
 * each holding one item and its rectangle. Walks visit SubA before SubB and each chain in link
 * order, which fixes the item order that At_Recursive and IndexOf_Recursive number from zero.
 * Rebuild_Recursive builds the tree with MedianSplit and CalculateNodeRectangle, changing the
 * sorting edge at each level.
 */
using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;
using System.Collections.Generic;

namespace Melnotro.Pcb.Direct
{
    internal static class SpatialTreeHelpers
    {
        /// <summary>
        /// Finds the item at position i by walking every node in order while count tracks how many
        /// leaves have been passed; when count equals i the item is recorded. Once foundObject is
        /// set, later subtrees are skipped, though the current chain is still counted to its end.
        /// An i that is negative or not less than the item total leaves foundObject null.
        /// </summary>
        public static void At_Recursive(STreeNode node, ref  ContainedObject foundObject, ref int count, ref int i)
        {
            if (foundObject is null && node is object)
            {
                if (node.Kind == TStreeNodeKind.eSTreeLeaf)
                {
                    for (; node is object; node = node.Next)
                    {
                        if (count == i)
                        {
                            foundObject = node.Item;
                        }
                        count += 1;
                    }
                }
                else
                {
                    At_Recursive(node.SubA, ref foundObject, ref count, ref i);
                    At_Recursive(node.SubB, ref foundObject, ref count, ref i);
                }
            }
        }

        /// <summary>
        /// Adds the number of leaf nodes in the subtree to itemCount, which the caller sets to zero
        /// first; a null node adds nothing.
        /// </summary>
        public static void Count_Recursive(STreeNode node, ref int itemCount)
        {
            if (node is object)
            {
                if (node.Kind == TStreeNodeKind.eSTreeLeaf)
                {
                    for (; node is object; node = node.Next)
                    {
                        itemCount += 1;
                    }
                }
                else
                {
                    Count_Recursive(node.SubA, ref itemCount);
                    Count_Recursive(node.SubB, ref itemCount);
                }
            }
        }

        /// <summary>
        /// Unlinks the node whose item matches and reports whether one was found. When the match is
        /// first in the chain, the chain head moves to the node behind it.
        /// </summary>
        public static bool RemoveObjectFromLeafList(ref STreeNode leafNode, ContainedObject targetObject)
        {
            STreeNode currentPtr, backPtr;

            bool result = false;
            backPtr = null;
            for (currentPtr = leafNode; currentPtr is object; currentPtr = currentPtr.Next)
            {
                // Matching uses == on the item, and only the first match in the chain is unlinked.
                if (currentPtr.Item == targetObject)
                {
                    result = true;
                    if (backPtr is object)
                    {
                        backPtr.Next = currentPtr.Next;
                    }
                    else
                    {
                        leafNode = currentPtr.Next;
                    }

                    return result;
                }

                backPtr = currentPtr;
            }
            return result;
        }

        /// <summary>
        /// Removes targetObject from the leaf chains under node and sets targetFound once it
        /// succeeds. When checkRect is true only inner nodes whose rectangle intersects
        /// testRectangle are entered. A node passed in as a leaf is left alone; leaf chains are
        /// only handled through their parent. When a child's chain becomes empty the parent is
        /// replaced by the other child, and because children are passed by ref the replacement is
        /// written into the grandparent's SubA or SubB.
        /// </summary>
        public static void Delete_Recursive(ref STreeNode node, TCoordRectWrapper testRectangle, ContainedObject targetObject, ref bool targetFound, bool checkRect)
        {
            if (targetFound)
            {
                return;
            }
            if (node is null)
            {
                return;
            }
            if (! checkRect || TRectUtils.DoRectsIntersect(node.BoundingRect, testRectangle))
            {
                if (node.Kind == TStreeNodeKind.eSTreeNode)
                {
                    STreeNode replacingNode;
                    if (node.SubA is object)
                    {
                        if (node.SubA.Kind == TStreeNodeKind.eSTreeLeaf)
                        {
                            // A false result means the item is not in this chain, so the search
                            // continues with SubB.
                            if (RemoveObjectFromLeafList(ref node.SubA, targetObject))
                            {
                                // If the chain emptied and SubB exists, this node collapses into
                                // SubB; with no SubB it stays as an inner node with both children
                                // null.
                                if (node.SubA is null)
                                {
                                    if (node.SubB is object)
                                    {
                                        replacingNode = node.SubB;
                                        node = replacingNode;
                                    }
                                        // replace node with subB
                                }
                                targetFound = true;
                                return;
                            }
                        }
                        else
                        {
                            Delete_Recursive(ref node.SubA, testRectangle, targetObject, ref targetFound, checkRect);
                        }
                    }
                    // Stops before SubB once the item was removed inside SubA.
                    if (targetFound)
                    {
                        return;
                    }

                    if (node.SubB is object)
                    {
                        if (node.SubB.Kind == TStreeNodeKind.eSTreeLeaf)
                        {
                            if (RemoveObjectFromLeafList(ref node.SubB, targetObject))
                            {
                                if (node.SubB is null)
                                {
                                    if (node.SubA is object)
                                    {
                                        replacingNode = node.SubA;
                                        node = replacingNode;
                                    }
                                        // replace node with subA
                                }
                                targetFound = true;
                                return;
                            }
                        }
                        else
                        {
                            Delete_Recursive(ref node.SubB, testRectangle, targetObject, ref targetFound, checkRect);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds every item under node to hitCollection without any rectangle test: SubA subtrees by
        /// recursion and the SubB spine by the loop, until a leaf chain ends it.
        /// </summary>
        public static void FillCollection(STreeNode node, List<ContainedObject> hitCollection)
        {
            for (; node is object; node = node.SubB)
            {
                if (node.Kind == TStreeNodeKind.eSTreeLeaf)
                {
                    for (; node is object; node = node.Next)
                    {
                        hitCollection.Add(node.Item);
                    }
                    return;
                }

                if (node.SubA is object)
                {
                    FillCollection(node.SubA, hitCollection);
                }
            }
        }

        /// <summary>
        /// Adds to hitCollection each item whose leaf rectangle intersects testRectangle. Inner
        /// nodes that pass IsRectOnOrIn are copied whole through FillCollection, nodes that miss
        /// the rectangle are pruned, and partly overlapping ones are split: SubA by recursion, SubB
        /// by continuing the loop.
        /// </summary>
        public static void GetState_TouchingObjects_Recursive(STreeNode node, TCoordRectWrapper testRectangle, List<ContainedObject> hitCollection)
        {
            while (node is object)
            {
                if (node.Kind == TStreeNodeKind.eSTreeLeaf)
                {
                    for (; node is object; node = node.Next)
                    {
                        if (TRectUtils.DoRectsIntersect(node.BoundingRect, testRectangle))
                        {
                            hitCollection.Add(node.Item);
                        }
                    }
                    return;
                }

                // node is node
                if (TRectUtils.IsRectOnOrIn(node.BoundingRect, testRectangle))
                {
                    // the whole node is inside filter area, add everything recursively
                    FillCollection(node, hitCollection);
                    return;
                }
                else if (TRectUtils.DoRectsIntersect(node.BoundingRect, testRectangle))
                {
                    // go to node's subs recursively
                    if (node.SubA is object)
                    {
                        GetState_TouchingObjects_Recursive(node.SubA, testRectangle, hitCollection);
                    }
                    node = node.SubB;
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Sets theIndex to the position of searchObject in the same order At_Recursive uses; -1 on
        /// entry means not found yet, and once it is set later subtrees are skipped. The current
        /// chain is still scanned to its end, so a second occurrence in that chain replaces the
        /// index with its later position.
        /// </summary>
        public static void IndexOf_Recursive(STreeNode node, ContainedObject searchObject, ref int count, ref int theIndex)
        {
            if (theIndex == -1 && node is object)
            {
                if (node.Kind == TStreeNodeKind.eSTreeLeaf)
                {
                    for (; node is object; node = node.Next)
                    {
                        if (node.Item == searchObject)
                        {
                            theIndex = count;
                        }
                        count += 1;
                    }
                }
                else
                {
                    IndexOf_Recursive(node.SubA, searchObject, ref count, ref theIndex);
                    IndexOf_Recursive(node.SubB, searchObject, ref count, ref theIndex);
                }
            }
        }

        public static void KillTree_Node(STreeNode node)
        {
            if (node is object)
            {
                if (node.Kind == TStreeNodeKind.eSTreeLeaf)
                {
                    for (; node is object; node = node.Next)
                    {
                    }
                }
                else
                {
                    KillTree_Node(node.SubA);
                    KillTree_Node(node.SubB);
                }
            }
        }

        public static void MemoryUsed_Recursive(STreeNode node, ref int size)
        {
            if (node is object)
            {
                if (node.Kind == TStreeNodeKind.eSTreeLeaf)
                {
                    for (; node is object; node = node.Next)
                    {
                        size = 0;
                    }
                }
                else
                {
                    size = 0;
                    MemoryUsed_Recursive(node.SubA, ref size);
                    MemoryUsed_Recursive(node.SubB, ref size);
                }
            }
        }

        /// <summary>
        /// Appends every item under node to overFlow in walk order; the nodes themselves are left
        /// linked, and the caller drops the tree afterwards.
        /// </summary>
        public static void MoveIntoOverflow_Recursive(STreeNode node, List<ContainedObject> overFlow)
        {
            if (node is object)
            {
                if (node.Kind == TStreeNodeKind.eSTreeLeaf)
                {
                    for (; node is object; node = node.Next)
                    {
                        overFlow.Add(node.Item);
                    }
                }
                else
                {
                    MoveIntoOverflow_Recursive(node.SubA, overFlow);
                    MoveIntoOverflow_Recursive(node.SubB, overFlow);
                }
            }
        }

        /// <summary>
        /// Sets an inner node's rectangle to the union of its children's; for a leaf child the
        /// whole chain is unioned, since a leaf node's own rectangle covers only its item. Both
        /// children must be non-null; a leaf node returns unchanged.
        /// </summary>
        public static void CalculateNodeRectangle(STreeNode node)
        {
            if (node.Kind == TStreeNodeKind.eSTreeLeaf)
            {
                return;
            }
            STreeNode aNode;
            TCoordRectWrapper region1Bounding = node.SubA.BoundingRect;
            TCoordRectWrapper region2Bounding = node.SubB.BoundingRect;
            if (node.SubA.Kind == TStreeNodeKind.eSTreeLeaf)
            {
                aNode = node.SubA;
                for (; aNode is object; aNode = aNode.Next)
                {
                    region1Bounding = TRectUtils.Union(region1Bounding, aNode.BoundingRect);
                }
            }
            if (node.SubB.Kind == TStreeNodeKind.eSTreeLeaf)
            {
                aNode = node.SubB;
                for (; aNode is object; aNode = aNode.Next)
                {
                    region2Bounding = TRectUtils.Union(region2Bounding, aNode.BoundingRect);
                }
            }
            node.BoundingRect = TRectUtils.Union(region1Bounding, region2Bounding);            
        }

        /// <summary>
        /// Sorts the nodes of list along direction and relinks them into two lists through Next,
        /// the first splitIndex nodes into leftList and the rest into rightList. The original Next
        /// links are overwritten.
        /// </summary>
        public static void MedianSplit(STreeNode list, TreeNodeComparer.TSpatialSortDirection direction, ref STreeNode leftList, ref STreeNode rightList)
        {
            List<STreeNode> localList = new List<STreeNode>();

            for (; list is object; list = list.Next)
            {
                localList.Add(list);
            }

            localList.Sort(new TreeNodeComparer(direction));

            leftList = null;
            rightList = null;
            // Example: 5 nodes give splitIndex 2, so the two lowest go left and three go right;
            // any count of two or more leaves both halves non-empty.
            int splitIndex = localList.Count / 2;
            for (int i = 0, loopTo = localList.Count; i < loopTo; i++)
            {
                STreeNode node = localList[i];
                if (i < splitIndex)
                {
                    // Prepending reverses the sorted order in each half; the next level sorts
                    // again, so that order is not relied on.
                    node.Next = leftList;
                    leftList = node;
                }
                else
                {
                    node.Next = rightList;
                    rightList = node;
                }
            }
        }

        /// <summary>
        /// Builds a tree from a leaf list: a list of at most resolution nodes is returned as one
        /// leaf chain, while a longer one is median-split along direction, each half built with the
        /// next direction, and the two results joined under a new inner node whose rectangle is
        /// then computed.
        /// </summary>
        public static STreeNode Rebuild_Recursive(STreeNode list, TreeNodeComparer.TSpatialSortDirection direction, ushort resolution)
        {
            STreeNode returnedNode = null;
            STreeNode rightList = null;
            STreeNode unwoundList;
            STreeNode tempNode;
            returnedNode = list;

            unwoundList = list;
            ushort loopTo = resolution;
            // Walks resolution + 1 links to test the length; with resolution 1, an empty list
            // returns null, a single node reaches null on the second pass and is returned, and two
            // nodes pass both steps and are split.
            for (ushort i = 0; i <= loopTo; i++)
            {
                if (unwoundList is object)
                {
                    unwoundList = unwoundList.Next;
                }
                else
                {
                    return returnedNode;
                }
            }

            MedianSplit(list, direction, ref returnedNode, ref rightList);
            // Directions cycle Left, Bottom, Right, Top and back to Left, so successive levels
            // alternate between x and y edges.
            if (direction == TreeNodeComparer.TSpatialSortDirection.eFromTop)
            {
                direction = TreeNodeComparer.TSpatialSortDirection.eFromLeft;
            }
            else
            {
                direction += 1;
            }

            tempNode = new STreeNode();
            if (tempNode is object)
            {
                tempNode.Kind = TStreeNodeKind.eSTreeNode;
                // With resolution 1 or more the list here has at least two nodes, so both halves
                // are non-empty as CalculateNodeRectangle requires.
                tempNode.SubA = Rebuild_Recursive(returnedNode, direction, resolution);
                tempNode.SubB = Rebuild_Recursive(rightList, direction, resolution);
                CalculateNodeRectangle(tempNode);
                returnedNode = tempNode;
            }
            return returnedNode;
        }
    }
}
