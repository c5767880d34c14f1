/*
 * Removes every SvgGroup left with no children, working bottom-up, so a group holding only empty
 * groups is removed too. Other container kinds are kept even when empty.
 */
using Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg.Optimizing;

internal static class RemoveEmptyGroupsOptimization
{
    public static void Perform(SvgContainer container)
    {
        int i = 0;
        while (i < container.Children.Count)
        {
            if (container.Children[i] is SvgContainer child)
            {
                Perform(child);
                if (child is SvgGroup group && group.Children.Count == 0)
                {
                    container.Children.RemoveAt(i);
                    continue;
                }
            }
            i++;
        }
    }
}
