/*
 * Bridges a native host to WPF table views. Each CreateTable builds a view with its view model,
 * wraps it in a DockableHostPanel docked into the given parent window, and returns a GCHandle
 * pointer to that panel. Every later call passes that pointer back, and GetHostPanel turns it into
 * the panel again, so sizing, colours, visibility and chart updates all act on the panel that call
 * created. Smoke, sensitivity and measurement tables get explicit interface implementations. For
 * printing, a fresh print wrapper is built around the view on each call.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Runtime.InteropServices;
using Melnotro.SimData.DocumentViews.Common;
using Melnotro.SimData.DocumentViews.Printing;
using Melnotro.SimData.DocumentViews.ViewModels;
using Melnotro.SimData.DocumentViews.Views.Controls;
using SDFInterfaces;

namespace Melnotro.SimData.DocumentViews;

public class Callback : IMeasTableCallback, ITableCallback, ISensTableCallback, ISmokeTableCallback
{
    #region ITableCallback
    /// <summary>
    /// Serves ITableCallback, and any interface call without an explicit version below: it creates
    /// nothing and returns a zero handle, which GetHostPanel maps to null.
    /// </summary>
    public nint CreateTable(nint argHwndParent)
    {
        return IntPtr.Zero;
    }

    nint ISmokeTableCallback.CreateTable(nint argHwndParent)
    {
        var view = new SmokeTable
        {
            DataContext = new SmokeTableViewModel()
        };
        // Each table kind sits 20 units in from the sides and bottom and 40 from the top of the
        // parent window.
        var dockableHostPanel = new DockableHostPanel(view)
        {
            Margin = new Thickness(20, 40, 20, 20)
        };
        dockableHostPanel.Dock(argHwndParent);
        // The GCHandle keeps the panel reachable while the handle exists, and its pointer form is
        // the only reference handed to the host; GetHostPanel reverses the conversion.
        return GCHandle.ToIntPtr(GCHandle.Alloc(dockableHostPanel));
    }

    nint ISensTableCallback.CreateTable(nint argHwndParent)
    {
        var view = new SensitivityTable
        {
            DataContext = new SensitivityTableViewModel()
        };
        var dockableHostPanel = new DockableHostPanel(view)
        {
            Margin = new Thickness(20, 40, 20, 20)
        };
        dockableHostPanel.Dock(argHwndParent);
        return GCHandle.ToIntPtr(GCHandle.Alloc(dockableHostPanel));
    }

    nint IMeasTableCallback.CreateTable(nint argHwndParent)
    {
        var view = new ExpressionMeasurementTable
        {
            DataContext = new ExpressionMeasurementTableViewModel
            {
                InChartMode = true
            }
        };
        var dockableHostPanel = new DockableHostPanel(view)
        {
            Margin = new Thickness(20, 40, 20, 20)
        };
        dockableHostPanel.Dock(argHwndParent);
        return GCHandle.ToIntPtr(GCHandle.Alloc(dockableHostPanel));
    }

    public bool IsTableValid(nint argControl, nint argHwndParent)
    {
        // False when the pointer is zero, leads to no DockableHostPanel, or the panel is not
        // docked in argHwndParent.
        return GetHostPanel(argControl)?.IsDocked(argHwndParent) ?? false;
    }

    /// <summary>
    /// The ITableCallback version ignores the chart; the three table kinds handle charts in their
    /// explicit versions below.
    /// </summary>
    public void SetTableChart(nint argControl, IChart argChart)
    {
    }

    void IMeasTableCallback.SetTableChart(nint argControl, IChart argChart)
    {
        var view = GetHostPanel(argControl)?.Control as ExpressionMeasurementTable;

        // The passed chart is not shown itself: its RelatedChartId is looked up through its
        // parent, and that related chart feeds the measurement list. A null argChart yields a null
        // related chart, and the lookups run even when the pointer leads to no measurement table.
        var chartId = argChart?.GetProperty_RelatedChartId();
        var relatedChart = argChart?.GetProperty_Parent()?.GetProperty_ChartById(chartId);

        if (view is null)
            return;

        view.ViewModel.UpdateMeasurementsList(relatedChart, true);
    }

    void ISensTableCallback.SetTableChart(nint argControl, IChart argChart)
    {
        // The pattern match skips the update when the pointer is zero or the panel holds another
        // control type.
        if (GetHostPanel(argControl)?.Control is SensitivityTable view)
            view.ViewModel.UpdateParameterList(argChart);
    }

    void ISmokeTableCallback.SetTableChart(nint argControl, IChart argChart)
    {
        if (GetHostPanel(argControl)?.Control is SmokeTable view)
            view.ViewModel.UpdateParameterList(argChart);
    }

    public void UpdateTableSize(nint argControl)
    {
        GetHostPanel(argControl)?.UpdateSize();
    }

    public void SetTableColor(nint argControl, uint argBgColor, uint argForeColor)
    {
        var hostPanel = GetHostPanel(argControl);

        // Skips when the pointer is zero, leads to no panel, or the panel has no control.
        if (hostPanel?.Control is null)
            return;

        hostPanel.Control.Background = ColorToBrush(argBgColor);
        hostPanel.Control.Foreground = ColorToBrush(argForeColor);
    }

    public void ShowTable(nint argControl, bool argShow)
    {
        var hostPanel = GetHostPanel(argControl);

        if (hostPanel is null)
            return;

        if (argShow)
            hostPanel.Show();
        else
            hostPanel.Hide();
    }

    public void DrawTableToPrinterDC(nint argControl, nint argDC, int argWidth, int argHeight, int argDpiX, int argDpiY, int argPageNum, bool argMonochromeMode)
    {
    }

    void IMeasTableCallback.DrawTableToPrinterDC(nint argControl, nint argDC, int argWidth, int argHeight, int argDpiX, int argDpiY, int argPageNum, bool argMonochromeMode)
    {
        // A new print wrapper is made on every call, so page counting and drawing share no state
        // here; each reads the view as it is at that moment.
        var printControl = new PrintExpressionMeasurementTable(GetHostPanel(argControl)?.Control as ExpressionMeasurementTable);
        printControl.DrawToPrinterDC(argDC, argWidth, argHeight, argDpiX, argDpiY, argPageNum, argMonochromeMode);
    }

    void ISensTableCallback.DrawTableToPrinterDC(nint argControl, nint argDC, int argWidth, int argHeight, int argDpiX, int argDpiY, int argPageNum, bool argMonochromeMode)
    {
        var printControl = new PrintSensitivityTable(GetHostPanel(argControl)?.Control as SensitivityTable);
        printControl.DrawToPrinterDC(argDC, argWidth, argHeight, argDpiX, argDpiY, argPageNum, argMonochromeMode);
    }

    void ISmokeTableCallback.DrawTableToPrinterDC(nint argControl, nint argDC, int argWidth, int argHeight, int argDpiX, int argDpiY, int argPageNum, bool argMonochromeMode)
    {
        var printControl = new PrintSmokeTable(GetHostPanel(argControl)?.Control as SmokeTable);
        printControl.DrawToPrinterDC(argDC, argWidth, argHeight, argDpiX, argDpiY, argPageNum, argMonochromeMode);
    }

    /// <summary>
    /// The ITableCallback version reports zero pages.
    /// </summary>
    public int GetTablePageCount(nint argControl, int argWidth, int argHeight, int argDpiX, int argDpiY)
    {
        return 0;
    }

    int IMeasTableCallback.GetTablePageCount(nint argControl, int argWidth, int argHeight, int argDpiX, int argDpiY)
    {
        var printControl = new PrintExpressionMeasurementTable(GetHostPanel(argControl)?.Control as ExpressionMeasurementTable);
        return printControl.GetPageCount(argWidth, argHeight, argDpiX, argDpiY);
    }

    int ISensTableCallback.GetTablePageCount(nint argControl, int argWidth, int argHeight, int argDpiX, int argDpiY)
    {
        var printControl = new PrintSensitivityTable(GetHostPanel(argControl)?.Control as SensitivityTable);
        return printControl.GetPageCount(argWidth, argHeight, argDpiX, argDpiY);
    }

    int ISmokeTableCallback.GetTablePageCount(nint argControl, int argWidth, int argHeight, int argDpiX, int argDpiY)
    {
        var printControl = new PrintSmokeTable(GetHostPanel(argControl)?.Control as SmokeTable);
        return printControl.GetPageCount(argWidth, argHeight, argDpiX, argDpiY);
    }

    /// <summary>
    /// On a little-endian machine the lowest byte becomes red, the next green and the third blue,
    /// and the top byte is dropped: 0x00FF8040 gives R=0x40, G=0x80, B=0xFF.
    /// </summary>
    private Brush ColorToBrush(uint color)
    {
        byte[] bytes = BitConverter.GetBytes(color);
        return new SolidColorBrush(Color.FromRgb(bytes[0], bytes[1], bytes[2]));
    }

    /// <summary>
    /// Turns a pointer from CreateTable back into its panel; zero gives null, and so does a handle
    /// whose target is not a DockableHostPanel.
    /// </summary>
    private DockableHostPanel GetHostPanel(nint control)
    {
        if (control == IntPtr.Zero)
            return null;

        var gch = (GCHandle)control;
        return gch.Target as DockableHostPanel;
    }
    #endregion
}
