/*
 * Fixes a window's width or height by setting the minimum and maximum to the same value, so that
 * dimension cannot be resized.
 */
using System.Windows;

namespace PDNAnalyzer.UI.Helpers;

public static class WindowHelper
{
    public static void SetWidth(this System.Windows.Window window, double value)
    {
        window.MinWidth = value;
        window.MaxWidth = value;
    }

    public static void SetHeight(this System.Windows.Window window, double value)
    {
        window.MinHeight = value;
        window.MaxHeight = value;
    }
}
