/*
 * Replaces each SVG group that has exactly one child with that child, after calling
 * CombineTransforms on the child with the group. Groups with an id, mask, clip path or layer index
 * are kept, because replacing them would drop those attributes.
 */
using Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg.Optimizing;

internal static class CollapseTrivialGroupingOptimization
{
    public static void Perform(SvgContainer container)
    {
        for (int index = 0; index < container.Children.Count; index++)
        {
            if (container.Children[index] is SvgContainer child)
            {
                // Recursing first lets g>g>path collapse fully in one pass.
                Perform(child);
                if (child is SvgGroup group && group.Children.Count == 1
                    && TryApplyAttributes(group, group.Children[0]))
                {
                    container.Children[index] = group.Children[0];
                }
            }
        }
    }

    private static bool TryApplyAttributes(SvgGroup src, SvgElement dst)
    {
        if (src.Id != null || src.Mask != null || src.ClipPath != null || src.LayerIndex != null)
        {
            return false;
        }
        dst.CombineTransforms(src);
        return true;
    }
}
