/*
 * Declares the COM contract for a single plot axis: its back-reference to the parent plot, the
 * waves it holds, units and label text, Y division settings, automatic-scaling flags, and
 * operations that rescale or report its limits. Being IUnknown-based, its slot layout follows
 * declaration order, so members must keep their sequence. The parent plot is exposed as an IPlot,
 * and IPlot exposes its axes as IPlotAxis, so each side can reach the other.
 */
using BasicTypes;
using rt_basic;
using System;
using System.Runtime.InteropServices;
using TScaleMode = BasicTypes.TScaleMode;

namespace SDFInterfaces
{
    /// <summary>
    /// This Guid identifies IPlotAxis to QueryInterface, and it must match the native definition.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("5B652944-35AE-40F7-913F-0CE1C28DBD36")]
    public interface IPlotAxis : IAxis, IPrimitive, IObjectInterface
    {
        /// <summary>
        /// The handle is returned as a bare IntPtr, with no reference counting applied by the
        /// marshaler.
        /// </summary>
        IntPtr GetProperty_IObjectHandle();
        TViewablePrimitiveId GetProperty_ViewablePrimitiveId();
        void SetProperty_BoundingRect(TRect argValue);
        TRect GetProperty_BoundingRect();
        [return: MarshalAs(UnmanagedType.Interface)]
        IChart GetProperty_ParentChartInterface();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlot GetProperty_ParentPlot();
        /// <summary>
        /// The parent plot is set as an interface pointer, which gives the axis a reference back to
        /// the plot that owns it.
        /// </summary>
        void SetProperty_ParentPlot([MarshalAs(UnmanagedType.Interface)] IPlot argValue);
        int GetProperty_WaveCount();
        /// <summary>
        /// Returns the wave at argIndex, and GetProperty_WaveCount supplies the bound to iterate
        /// against.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlottedWave GetProperty_WaveInterface(int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Units();
        void SetProperty_Units([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_AxisLabel();
        void SetProperty_AxisLabel([MarshalAs(UnmanagedType.BStr)] string argValue);
        int GetProperty_YDivisions();
        void SetProperty_YDivisions(int argValue);
        double GetProperty_YDivSize();
        void SetProperty_YDivSize(double argValue);
        double GetProperty_YOffset();
        void SetProperty_YOffset(double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_AutoUnits();
        void SetProperty_AutoUnits([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_AutoYMin();
        void SetProperty_AutoYMin([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_AutoYMax();
        void SetProperty_AutoYMax([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_AutoYDiv();
        void SetProperty_AutoYDiv([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The one-argument AddWave and InsertWave come earlier in the vtable than their overloads
        /// that take argRescaleFlag; each overload occupies its own slot.
        /// </summary>
        int AddWave([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave);
        void InsertWave(int argWaveIndex, [MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave);
        void RemoveWave(int argWaveIndex);
        int IndexOfWave([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave);
        void InitAxis();
        int AddWave([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave, [MarshalAs(UnmanagedType.I1)] bool argRescaleFlag);
        void InsertWave(int argWaveIndex, [MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave, [MarshalAs(UnmanagedType.I1)] bool argRescaleFlag);
        /// <summary>
        /// Both values are passed by reference, so the native side returns the axis limits by
        /// writing into the caller's variables.
        /// </summary>
        void GetScaleDetails(ref double argMin, ref double argMax);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveWaveIfOwned([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlotAxis Replicate();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLabelString([MarshalAs(UnmanagedType.I1)] bool argShowWavesFlag, [MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUnitsString([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave);
        void ScaleChange(double argMin, double argMax, int argDiv);
        void RescaleToXLimits(double argMin, double argMax);
        void ManualScaleChange(double argMin, double argMax, double argDivSize, [MarshalAs(UnmanagedType.I1)] bool argnAutoMinFlag, [MarshalAs(UnmanagedType.I1)] bool argnAutoMaxFlag, [MarshalAs(UnmanagedType.I1)] bool argnAutoDivFlag);
        /// <summary>
        /// All three limits are ref parameters, which lets this method return a minimum, a maximum
        /// and a division count at once.
        /// </summary>
        void GetYLimits(ref double argMin, ref double argMax, ref int argDiv);
        void RescaleAxis();
        /// <summary>
        /// TScaleMode crosses the boundary as its underlying integer. The using alias at the top
        /// ties the name to the BasicTypes definition.
        /// </summary>
        TScaleMode GetProperty_ScaleMode();
        void SetProperty_ScaleMode(TScaleMode argValue);
        int GetProperty_LogScaleBase();
        void SetProperty_LogScaleBase(int argValue);
    }
}
