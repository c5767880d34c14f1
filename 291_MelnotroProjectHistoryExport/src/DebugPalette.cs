using System.Drawing;

namespace Melnotro.ProjectHistory.Export
{
    /// <summary>The graphics' state a page records (not in the first commit; written from its caller): unit, resolution and transform.</summary>
    public static class DebugPalette
    {
        public static string BuildDebugInfo(Graphics graphics) =>
            $"Unit={graphics.PageUnit} Dpi={graphics.DpiX}x{graphics.DpiY} Scale={graphics.Transform.Elements[0]:0.###}x{graphics.Transform.Elements[3]:0.###}";
    }
}
