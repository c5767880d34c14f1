/*
 * Runs the SVG tree simplifications in a fixed order: merge sibling groups, collapse single-child
 * groups, drop empty groups, then merge paths.
 */
using Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg.Optimizing;

public static class SvgOptimizations
{
    public static void Perform(SvgDocument svg)
    {
        MergeGroupsOptimization.Perform(svg);
        CollapseTrivialGroupingOptimization.Perform(svg);
        RemoveEmptyGroupsOptimization.Perform(svg);
        MergePathsOptimization.Perform(svg);
    }
}
