/*
 * Orders board regions into a tree rooted at the first region with IsLocked3d set, linking regions
 * that share a split line. GetFlattenRegionTree builds the tree with the recursive
 * FillRegionInfoNode and flattens it children first, dropping repeated names. It then reverses the
 * list so the root comes first and appends every region the tree never reached, with no split
 * line. Each RegionInfo keeps the split line to its parent, and the parent's name is read as
 * whichever side of that line is not the region itself.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.Mechatronic.Contracts.Design.Board
{
    public class MultiRegionUtils
    {
        /// <summary>
        /// Pairs a region with the split line joining it to its tree parent; a null split line
        /// marks the root or a region the tree did not reach.
        /// </summary>
        public class RegionInfo
        {
            public BoardRegion BoardRegion { get; private set; }
            public SplitLine SplitLineToParent { get; private set; }

            public RegionInfo(BoardRegion boardRegion, SplitLine splitLineToParent = null)
            {
                BoardRegion = boardRegion;
                SplitLineToParent = splitLineToParent;
            }

            public string GetParentRegionName()
            {
                if (SplitLineToParent == null)
                {
                    return null;
                }

                // A split line names two regions, and the side that is not this region is the
                // parent. Example: a line with Left = A and Right = B, read for region B, returns
                // A.
                return SplitLineToParent.LeftRegionName != BoardRegion.Name ? SplitLineToParent.LeftRegionName : SplitLineToParent.RightRegionName;
            }
        }

        /// <summary>
        /// A node is itself the list of its child nodes. Parent is set only through Add, so the
        /// root's Parent stays null.
        /// </summary>
        private class RegionInfoTreeNode : List<RegionInfoTreeNode>
        {
            public RegionInfo Value { get; private set; }
            public RegionInfoTreeNode Parent { get; private set; }

            public RegionInfoTreeNode(RegionInfo value)
            {
                Value = value;
            }

            public RegionInfoTreeNode Add(RegionInfo value)
            {
                var regionInfoTreeNode = new RegionInfoTreeNode(value) { Parent = this };
                base.Add(regionInfoTreeNode);
                return regionInfoTreeNode;
            }

            /// <summary>
            /// Post-order: each child's flattened list comes first, then this node's own region. A
            /// name already seen is skipped, so when a region sits under several branches its first
            /// occurrence wins.
            /// </summary>
            public List<RegionInfo> ToFlatList()
            {
                var list = new List<RegionInfo>();
                HashSet<string> regionNames = new HashSet<string>();
                
                foreach (RegionInfoTreeNode node in this)
                {
                    node.ToFlatList().ForEach(x => { AddToList(x, list, regionNames); });
                }
                
                AddToList(Value, list, regionNames);
                return list;
            }
            
            private void AddToList(RegionInfo region, List<RegionInfo> list, HashSet<string> regionNames)
            {
                if (!regionNames.Contains(region.BoardRegion.Name))
                {
                    list.Add(region);
                    regionNames.Add(region.BoardRegion.Name);
                }
            }
        }

        /// <summary>
        /// Linear scan returning the first split line whose two sides are the two regions in either
        /// order, or null when no line joins them.
        /// </summary>
        public static SplitLine FindCommonSplitline(List<SplitLine> splitLines, BoardRegion region1, BoardRegion region2)
        {
            foreach (SplitLine splitLine in splitLines)
            {
                if((splitLine.RightRegionName == region1.Name && splitLine.LeftRegionName == region2.Name) ||
                   (splitLine.RightRegionName == region2.Name && splitLine.LeftRegionName == region1.Name))
                {
                    return splitLine;
                }
            }

            return null;
        }

        /// <summary>
        /// Recursive method that fills regionNodeItem by adding it's children and their children recursively
        /// </summary>
        private static void FillRegionInfoNode(RegionInfoTreeNode regionNodeItem, IDesignData boardDesignData)
        {
            foreach (BoardRegion region in boardDesignData.BoardRegions.Values)
            {
                // Collects the names of the current node's ancestors by walking Parent links up to
                // the root, so a region is never added below itself. The walk also stops if it
                // meets the immediate parent's name a second time.
                var parentRegionsNamesHashSet = new List<string>();
                var parentNode = regionNodeItem.Parent;
                var topParentRegionName = parentNode?.Value.BoardRegion.Name;
                while (parentNode != null)
                {
                    parentRegionsNamesHashSet.Add(parentNode.Value.BoardRegion.Name);
                    parentNode = parentNode.Parent;
                    if (parentNode?.Value.BoardRegion.Name == topParentRegionName)
                    {
                        break;
                    }
                }

                // A child must be not locked in 3D, not the current region and not an ancestor,
                // and it must share a split line with the current region. Only the ancestor path
                // is excluded, so one region can appear under several branches.
                if (!region.IsLocked3d 
                    && regionNodeItem.Value.BoardRegion.Name != region.Name
                    && !parentRegionsNamesHashSet.Contains(region.Name))
                {
                    SplitLine splitLineToParent = FindCommonSplitline(boardDesignData.BoardSplitLines, region, regionNodeItem.Value.BoardRegion);
                    if (splitLineToParent != null)
                    {
                        FillRegionInfoNode(regionNodeItem.Add(new RegionInfo(region, splitLineToParent)), boardDesignData);
                    }
                }
            }
        }

        public static List<RegionInfo> GetFlattenRegionTree(IDesignData boardDesignData)
        {
            // At least one region must have IsLocked3d set; otherwise the root wraps a null
            // region, and FillRegionInfoNode throws when it reads that region's name.
            var tree = new RegionInfoTreeNode(new RegionInfo(boardDesignData.BoardRegions.Values.FirstOrDefault(r => r.IsLocked3d)));
            FillRegionInfoNode(tree, boardDesignData);
            var result = tree.ToFlatList();
            // The post-order list ends with the root, so reversing it puts the root first.
            result.Reverse();

            // Regions the tree never reached, including locked regions other than the root, are
            // appended with no split line in BoardRegions.Values order.
            foreach (var region in boardDesignData.BoardRegions.Values)
            {
                if (!result.Any(x => x.BoardRegion.Name.Equals(region.Name)))
                {
                    result.Add(new RegionInfo(region));
                }
            }

            return result;
        }

        /// <summary>
        /// Applies the same rule as RegionInfo.GetParentRegionName as a static helper; returns null
        /// when there is no split line.
        /// </summary>
        public static string GetParentRegionName(RegionInfo regionInfo)
        {
            return regionInfo.SplitLineToParent != null ?
                (regionInfo.SplitLineToParent.LeftRegionName != regionInfo.BoardRegion.Name ? 
                regionInfo.SplitLineToParent.LeftRegionName : regionInfo.SplitLineToParent.RightRegionName) : null;
        }
    }
}
