/*
 * Orders tree nodes by one edge of their bounding rectangles, chosen by the sort direction, so
 * MedianSplit can divide a leaf list at its median along that edge.
 */
using System.Collections.Generic;

namespace Melnotro.Pcb.Direct
{
    public class TreeNodeComparer : IComparer<STreeNode>
    {
        public enum TSpatialSortDirection
        {
            eFromLeft,
            eFromBottom,
            eFromRight,
            eFromTop
        }

        public TSpatialSortDirection sortBy;

        public TreeNodeComparer(TSpatialSortDirection direction)
        {
            this.sortBy = direction;
        }

        /// <summary>
        /// Returns the difference of the chosen edges, so a negative result puts item1 first; for
        /// example left edges 5 and 12 give -7. Equal edges give zero, and List.Sort does not keep
        /// the order of such ties.
        /// </summary>
        public int Compare(STreeNode item1, STreeNode item2)
        {
            int returnCode;
            switch (this.sortBy)
            {
                case TSpatialSortDirection.eFromLeft:
                    returnCode = item1.BoundingRect.Left - item2.BoundingRect.Left;
                    break;

                case TSpatialSortDirection.eFromBottom:
                    returnCode = item1.BoundingRect.Bottom - item2.BoundingRect.Bottom;
                    break;

                case TSpatialSortDirection.eFromRight:
                    returnCode = item1.BoundingRect.Right - item2.BoundingRect.Right;
                    break;

                case TSpatialSortDirection.eFromTop:
                    returnCode = item1.BoundingRect.Top - item2.BoundingRect.Top;
                    break;

                default:
                    returnCode = 0;
                    break;
            }
            return returnCode;
        }
    }
}
