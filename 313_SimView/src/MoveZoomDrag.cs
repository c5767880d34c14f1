/*
 * Wraps the SimView.dll exports that carry out interactive move, zoom and drag operations in a
 * graphical view. Each call passes the object being acted on, an integer x/y position and the
 * ISDFGraphicalView in which it happens. None returns a value, and a failing HRESULT from the DLL
 * is thrown as an exception because PreserveSig is false.
 */
using System.Runtime.InteropServices;
using SDFInterfaces;

namespace SimView;

public static class MoveZoomDrag
{
    /// <summary>
    /// This is separate from the path in ImportFunctions, so both constants have to change together
    /// if these calls and the dialog calls are to reach one DLL.
    /// </summary>
    private const string SimViewDllPath = @"System\SimView.dll";

    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern void DoMoveCellularPlotBoundary(
        [MarshalAs(UnmanagedType.Interface)] IPlot argPlot,
        int x,
        int y,
        [MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argView);

    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern void DoMoveMeasurementCursor(
        [MarshalAs(UnmanagedType.Interface)] IMeasurementCursor argCursor,
        int x,
        int y,
        [MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argView);

    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern void DoZoomWindowInGridArea(
        [MarshalAs(UnmanagedType.Interface)] IGridArea argGridArea,
        int x,
        int y,
        [MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argView);

    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern void DoDragPlot(
        [MarshalAs(UnmanagedType.Interface)] IPlot argPlot,
        int x,
        int y,
        [MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argView);

    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern void DoDragCellularPlot(
        [MarshalAs(UnmanagedType.Interface)] IPlot argPlot,
        int x,
        int y,
        [MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argView);

    /// <summary>
    /// Unlike the single-object calls, this and DoDragCellularWaves pass both a wave and an
    /// IPlottedWaveList, so the native side receives two interface pointers ahead of the position.
    /// </summary>
    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern void DoDragWaves(
        [MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave,
        [MarshalAs(UnmanagedType.Interface)] IPlottedWaveList argWaveList,
        int x,
        int y,
        [MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argView);

    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern void DoDragCellularWaves(
        [MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave,
        [MarshalAs(UnmanagedType.Interface)] IPlottedWaveList argWaveList,
        int x,
        int y,
        [MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argView);

    [DllImport(SimViewDllPath, PreserveSig = false)]
    public static extern void DoDragTableWave(
        [MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave,
        int x,
        int y,
        [MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argView);
}
