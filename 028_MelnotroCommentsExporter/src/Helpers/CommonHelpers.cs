using System.Drawing;
using System.Drawing.Text;
using System.Text;

namespace Melnotro.Comments.Exporter.Helpers;

/// <summary>
/// The graphics the report is measured and painted with, and the debug overlay's switch and text.
/// </summary>
public static class CommonHelpers
{
    /// <summary>
    /// The internal option that turns the debug overlay (page frame, link regions, graphics state)
    /// on in the painted pages.
    /// </summary>
    public const string ShowDebugInfoOption = "Comments.Export.ShowDebugInfo";

    public static bool ShowDebugInfo => DXP.GlobalVars.Client?.GetInternalOptions()?.ReadBoolean(ShowDebugInfoOption) ?? false;

    /// <summary>
    /// A graphics on the device context, or on a one-pixel bitmap when there is none (-1 or 0):
    /// pixels as units, text antialiased, so measuring and painting agree.
    /// </summary>
    public static Graphics PrepareGraphics(nint dc)
    {
        var graphics = dc is 0 or -1 ? Graphics.FromImage(new Bitmap(1, 1)) : Graphics.FromHdc(dc);
        graphics.PageUnit = GraphicsUnit.Pixel;
        graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
        return graphics;
    }

    public static string BuildDebugInfo(Graphics graphics)
    {
        var info = new StringBuilder();
        info.AppendLine($"DpiX : {graphics.DpiX}");
        info.AppendLine($"DpiY : {graphics.DpiY}");
        info.AppendLine($"PageUnit : {graphics.PageUnit}");
        info.AppendLine($"PageScale : {graphics.PageScale}");
        info.Append($"TextRenderingHint : {graphics.TextRenderingHint}");
        return info.ToString();
    }
}
