/*
 * Merges each run of adjacent sibling groups with matching attributes into the run's first group
 * by appending the later groups' children. For example, siblings A, B, C with equal attributes
 * become A holding all three child lists.
 */
using Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg.Optimizing;

internal class MergeGroupsOptimization
{
    public static void Perform(SvgContainer container)
    {
        int i = 0;
        while (i < container.Children.Count - 1)
        {
            var left = container.Children[i];
            var right = container.Children[i + 1];
            if (left is SvgGroup leftGroup && right is SvgGroup rightGroup)
            {
                if (SvgGroup.HaveSameAttributes(leftGroup, rightGroup))
                {
                    Perform(rightGroup);
                    leftGroup.Children.AddRange(rightGroup.Children);
                    container.Children.RemoveAt(i+1);
                    // The index stays put so the enlarged group is compared with its new right
                    // neighbour.
                    continue;
                }
            }
            i++;
        }
    }
}
