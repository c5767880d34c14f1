/*
 * Turns revision state colour text into WPF brushes, optionally dimmed to the disabled-control
 * opacity from resources, with a caller-supplied fallback when conversion throws.
 */
using System;
using System.Windows;
using System.Windows.Media;
using DXP;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Utils;

namespace Plugins.RevisionAspects.BaseDetails.Wpf.ItemLifeCycle.Helpers;

public static class Helper
{
    private static readonly BrushConverter wpfBrushConverter = new();
    /// <summary>
    /// Looked up from the resource dictionary on each access rather than cached.
    /// </summary>
    public static double ControlOpacityKey => Melnotro.Controls.Wpf.Helpers.ResourceHelper.GetResourceByKey<double>("ControlDisabledOpacity");

    /// <summary>
    /// Any exception from the conversion, such as a colour string the converter cannot parse, is
    /// logged at debug level and replaced by defaultColor.
    /// </summary>
    public static SolidColorBrush GetColorValue(string colorText, SolidColorBrush defaultColor, bool isDimmed = false)
    {
        try
        {
            return GetSolidColorBrushFromDxpColorText(colorText, isDimmed);
        }
        catch (Exception ex)
        {
            Logger.Debug(ex);
            return defaultColor;
        }
    }

    public static SolidColorBrush GetSolidColorBrushFromDxpColorText(string dxpColorText, bool isDimmed)
    {
        var fg = PaintHelper.GetRevisionStateTrueHtmlColor(dxpColorText);
        // A conversion result that is not a SolidColorBrush becomes null and falls back to black.
        var buildReportFg = (wpfBrushConverter.ConvertFromString(fg) as SolidColorBrush);
        if (buildReportFg == null)
        {
            buildReportFg = Brushes.Black;
        }

        if (isDimmed)
        {
            buildReportFg.Opacity = ControlOpacityKey;
        }

        return buildReportFg;
    }
}
