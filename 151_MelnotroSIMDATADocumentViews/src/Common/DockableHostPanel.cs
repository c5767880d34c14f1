using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Melnotro.SimData.DocumentViews.Common;

/// <summary>
/// Hosts a table control inside a native window the chart gives (its handle): the control, with
/// this panel's margin, fills the window's client area as a child window of it, which can be
/// shown, hidden and resized with its parent. Written from the chart callbacks that use it.
/// </summary>
public class DockableHostPanel : Border
{
    private const int WS_CHILD = 0x40000000;
    private const int WS_VISIBLE = 0x10000000;
    private const int SW_HIDE = 0;
    private const int SW_SHOW = 5;

    private HwndSource source;

    public DockableHostPanel(Control control)
    {
        Control = control;
        Child = control;
    }

    /// <summary>The hosted table.</summary>
    public Control Control { get; }

    /// <summary>Makes the panel a child window of <paramref name="hwndParent"/> filling its client area.</summary>
    public void Dock(nint hwndParent)
    {
        var parameters = new HwndSourceParameters(nameof(DockableHostPanel))
        {
            ParentWindow = hwndParent,
            WindowStyle = WS_CHILD | WS_VISIBLE,
        };
        GetClientRect(hwndParent, out var rect);
        parameters.SetSize(rect.Right - rect.Left, rect.Bottom - rect.Top);
        source = new HwndSource(parameters) { RootVisual = this };
    }

    /// <summary>True while the panel is a child window of <paramref name="hwndParent"/>.</summary>
    public bool IsDocked(nint hwndParent)
    {
        return source != null && !source.IsDisposed && GetParent(source.Handle) == hwndParent;
    }

    /// <summary>Resizes the panel to its parent's client area.</summary>
    public void UpdateSize()
    {
        if (source == null || source.IsDisposed)
            return;
        GetClientRect(GetParent(source.Handle), out var rect);
        SetWindowPos(source.Handle, IntPtr.Zero, 0, 0, rect.Right - rect.Left, rect.Bottom - rect.Top, 0x0004 /* SWP_NOZORDER */);
    }

    public void Show()
    {
        if (source != null)
            ShowWindow(source.Handle, SW_SHOW);
    }

    public void Hide()
    {
        if (source != null)
            ShowWindow(source.Handle, SW_HIDE);
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct RECT
    {
        public int Left, Top, Right, Bottom;
    }

    [DllImport("user32.dll")]
    private static extern bool GetClientRect(IntPtr hWnd, out RECT rect);

    [DllImport("user32.dll")]
    private static extern IntPtr GetParent(IntPtr hWnd);

    [DllImport("user32.dll")]
    private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

    [DllImport("user32.dll")]
    private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags);
}
