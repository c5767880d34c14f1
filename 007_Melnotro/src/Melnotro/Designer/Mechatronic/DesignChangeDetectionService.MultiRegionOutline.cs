/*
 * Compares the board outlines of two designs and yields change items. It first yields one summary
 * Modified item whose BoardOutlineChangeDetails joins the detected labels, then yields each item
 * found by the region, split line and bending line detectors. Because the method is an iterator,
 * no comparison runs until the result is enumerated.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;

namespace Melnotro.Designer.Mechatronic
{
    partial class DesignChangeDetectionService : IDesignChangeDetectionService
    {
        private IEnumerable<DesignChangeItem> DetectMultiRegionBoardOutlineChanges(IDesignData newDesign, IDesignData oldDesign)
        {
            var changesList = new List<string>();
            // The outline shape is compared only when newDesign.IsRf20Model() is false. Both
            // contours pass through TopologyHelper.SimplifyContour before
            // ShapeComparisonUtility.Equal compares them.
            var shapeChanged = !newDesign.IsRf20Model() && !ShapeComparisonUtility.Equal(TopologyHelper.SimplifyContour(newDesign.BoardOutline), TopologyHelper.SimplifyContour(oldDesign.BoardOutline), designShapeService);
            // Region shapes are compared only when both designs agree on IsMultiRegion and the new
            // design is IsRf20Model, so this flag and shapeChanged are never both true.
            var regionsShapeChanged = MultiRegionUtilities.IsMultiRegion(oldDesign) == MultiRegionUtilities.IsMultiRegion(newDesign) && newDesign.IsRf20Model() && !CompareRegionsShapes(newDesign, oldDesign);
            if (shapeChanged | regionsShapeChanged)
                changesList.Add("Shape");
            // "Color" needs the policy flag and matching multi-region status on both designs.
            if (designChangesPolicy.DetectBoardColorChange && MultiRegionUtilities.IsMultiRegion(oldDesign) == MultiRegionUtilities.IsMultiRegion(newDesign) && !CompareRegionsColors(newDesign, oldDesign))
                changesList.Add("Color");

            var allChanges = new List<DesignChangeItem>();
            // A null collection on either side is compared as an empty list.
            allChanges.AddRange(DetectBoardRegionCollectionChanges(newDesign.BoardRegions?.Values.ToList() ?? new List<BoardRegion>(), oldDesign.BoardRegions?.Values.ToList() ?? new List<BoardRegion>()));
            // Split lines are skipped when either design is IsRf20Model.
            if (!oldDesign.IsRf20Model() && !newDesign.IsRf20Model())
                allChanges.AddRange(DetectSplitLineCollectionChanges(newDesign.BoardSplitLines?.ToList() ?? new List<SplitLine>(), oldDesign.BoardSplitLines?.ToList() ?? new List<SplitLine>()));
            allChanges.AddRange(DetectBendingLineCollectionChanges(newDesign.BoardBendingLines?.ToList() ?? new List<BendingLine>(), oldDesign.BoardBendingLines?.ToList() ?? new List<BendingLine>()));

            if (changesList.Count > 0 || allChanges.Count > 0)
            {
                // Example: with the "Shape" label and two detailed items whose details are both
                // "A", the summary reads "Shape, A". Null details are dropped.
                changesList.AddRange(allChanges.Select(c => c.BoardOutlineChangeDetails).Where(s => s != null).Distinct());
                yield return new DesignChangeItem
                {
                    ChangeType = DataChangeType.Modified,
                    BoardOutlineChangeDetails = string.Join(", ", changesList)
                };
            }

            // Detailed items follow the summary. When there are none, only the summary, if any, is
            // yielded.
            foreach (var change in allChanges)
                yield return change;
        }
    }
}
