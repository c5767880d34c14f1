using System.Linq;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg.Optimizing;

internal static class MergePathsOptimization
{
    public static void Perform(SvgContainer container)
    {
        Optimize(container);
        foreach (var group in container.Children.OfType<SvgContainer>())
        {
            Perform(group);
        }
    }

    private static void Optimize(SvgContainer container)
    {
        // The last path seen stays the merge target only until an element that is not a path, as
        // long as the attributes match.
        SvgPath? residualPath = null;
        int i = 0;
        while (i < container.Children.Count)
        {
            if (container.Children[i] is SvgPath path)
            {
                if (residualPath != null && SvgPath.HaveSameAttributes(residualPath, path))
                {
                    residualPath.Geometry.Append(path.Geometry);
                    container.Children.RemoveAt(i);
                    // The removed path's geometry now lives in the residual path; i stays put so
                    // the next child moves into this index.
                    continue;
                }
                residualPath = path;
            }
            else
            {
                residualPath = null;
            }
            i++;
        }
    }
}
