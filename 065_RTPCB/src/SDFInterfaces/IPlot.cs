/*
 * Declares the COM contract through which managed code drives a plot: its geometry and grid
 * settings, its axes and waves, colour changes, and the X and Y scaling and position operations.
 * The interface is IUnknown-based, so each method maps to a vtable slot in declaration order;
 * reordering, inserting or removing a member shifts every later slot and breaks calls into the
 * native implementation. Related objects such as the parent chart, axes, waves, legend and title
 * are passed as COM interface pointers. Booleans are marshaled as single bytes and strings as
 * BSTRs.
 */
using BasicTypes;
using rt_basic;
using System;
using System.Runtime.InteropServices;
using TScaleMode = BasicTypes.TScaleMode;

namespace SDFInterfaces
{
    /// <summary>
    /// The Guid is the interface identifier that QueryInterface matches on, so changing it stops
    /// existing native objects from being found under this interface.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("5A36C7FB-6738-473C-9CF6-E31A217E682C")]
    public interface IPlot : IPrimitive, IObjectInterface
    {
        /// <summary>
        /// IntPtr is passed as a raw pointer-sized value, so the marshaler neither AddRefs nor
        /// Releases it, and the caller manages whatever it refers to.
        /// </summary>
        IntPtr GetProperty_IObjectHandle();
        TViewablePrimitiveId GetProperty_ViewablePrimitiveId();
        void SetProperty_BoundingRect(TRect argValue);
        TRect GetProperty_BoundingRect();
        /// <summary>
        /// Interface marshaling wraps the returned COM pointer in a runtime-callable wrapper, so
        /// the managed caller receives an IChart reference rather than a raw address.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IChart GetProperty_ParentChart();
        /// <summary>
        /// The setter passes the chart as a COM interface pointer, and the getter above returns it
        /// the same way.
        /// </summary>
        void SetProperty_ParentChart([MarshalAs(UnmanagedType.Interface)] IChart argValue);
        /// <summary>
        /// I1 makes the bool a single byte; without it the default four-byte BOOL would be read or
        /// written at the wrong width.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Visible();
        void SetProperty_Visible([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IGridArea GetProperty_GridArea();
        [return: MarshalAs(UnmanagedType.Interface)]
        IGridLines GetProperty_GridLines_MajorX();
        [return: MarshalAs(UnmanagedType.Interface)]
        IGridLines GetProperty_GridLines_MajorY();
        [return: MarshalAs(UnmanagedType.Interface)]
        IGridLines GetProperty_GridLines_MinorX();
        [return: MarshalAs(UnmanagedType.Interface)]
        IGridLines GetProperty_GridLines_MinorY();
        int GetProperty_GridTop();
        void SetProperty_GridTop(int argValue);
        int GetProperty_GridBottom();
        void SetProperty_GridBottom(int argValue);
        int GetProperty_GridLeft();
        int GetProperty_GridRight();
        int GetProperty_GridWidth();
        int GetProperty_GridHeight();
        /// <summary>
        /// The returned BSTR is copied into a managed string and then freed by the marshaler, so
        /// native code must hand over a freshly allocated BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Title();
        /// <summary>
        /// The marshaler allocates a BSTR from the managed string for the duration of the call and
        /// frees it afterwards, so native code must copy the text if it keeps it.
        /// </summary>
        void SetProperty_Title([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_XGrid();
        void SetProperty_XGrid([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_YGrid();
        void SetProperty_YGrid([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_MinorGrid();
        void SetProperty_MinorGrid([MarshalAs(UnmanagedType.I1)] bool argValue);
        ushort GetProperty_GridStyle();
        void SetProperty_GridStyle(ushort argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ScaledForFullView();
        void SetProperty_ScaledForFullView([MarshalAs(UnmanagedType.I1)] bool argValue);
        int GetProperty_AxisCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlotAxis GetProperty_AxisInterface(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlotAxis GetProperty_SelectedAxisInterface();
        void SetProperty_SelectedAxisInterface([MarshalAs(UnmanagedType.Interface)] IPlotAxis argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlottedWave GetProperty_FirstWave();
        int GetProperty_WaveCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IXAxis GetProperty_XAxis();
        int GetProperty_CellularHeight();
        void SetProperty_CellularHeight(int argValue);
        int GetProperty_GridDivHeight();
        void SetProperty_GridDivHeight(int argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IWaveLegend GetProperty_WaveLegend();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlotTitle GetProperty_PlotTitle();
        double GetProperty_CellularYMin();
        void SetProperty_CellularYMin(double argValue);
        double GetProperty_CellularYMax();
        void SetProperty_CellularYMax(double argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISelectionButton GetProperty_SelectionButton();
        [return: MarshalAs(UnmanagedType.Interface)]
        IMeasurementCursorData GetProperty_MeasurementCursorData();
        /// <summary>
        /// AddAxis takes an existing axis, while NewAxis returns one created on the native side;
        /// both travel as interface pointers.
        /// </summary>
        void AddAxis([MarshalAs(UnmanagedType.Interface)] IPlotAxis argnAxis);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlotAxis NewAxis();
        int IndexOfAxis([MarshalAs(UnmanagedType.Interface)] IPlotAxis argnAxis);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveSelectedAxis();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlot Replicate();
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveWave([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlottedWaveList GetFullWaveList();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AllWavesHaveSameUnit();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsYUnitShowable([MarshalAs(UnmanagedType.Interface)] IPlottedWave argnActiveWave);
        int GetState_MaxYUnitStrWidth();
        int GetState_WaveLabelFieldWidth();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlotAxis GetAxisForWave([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlottedWave GetFirstWave();
        void BackupColors();
        void RestoreColors();
        void LightenColors();
        void DarkenColors();
        void SizePlot();
        void VerifyYScaling();
        void SetState_InitialGridX();
        void SetState_InitialGridY();
        void AddEmptyAxis();
        /// <summary>
        /// These placeholders hold two vtable slots so that UpdateAllWavesDouble and every later
        /// method stay at the offsets the native object expects.
        /// </summary>
        void DoNotUse_UpdateAllWaves_70();
        void DoNotUse_UpdateAllWaves_71();
        void UpdateAllWavesDouble(double argX, double[] argPoint);
        void UpdateAllWavesComplex(double argX, double[] argPoint);
        void RescaleToXLimits(double argMin, double argMax);
        void AddWaveToNewAxis([MarshalAs(UnmanagedType.Interface)] IPlottedWave argMovedWave);
        void SelectAxis(int argnAxisIndex);
        void SelectAxisByWave([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave);
        int GetXPosition(double argxPlot, int argWidth, double argxRange);
        int GetYPosition([MarshalAs(UnmanagedType.Interface)] IPlotAxis argPlotAxis, double argyPlot, double argyRange);
        int GetState_RelativeYPosition(double argyPlot);
        void GetState_YMinMax();
        int GetMaxXAxisPrecision();
        /// <summary>
        /// The two SetXScale overloads are separate vtable slots in this order; the second also
        /// takes an explicit division size ahead of the scale mode.
        /// </summary>
        void SetXScale(double argnXMin, double argnXMax, int argnXDivisions, TScaleMode argnXScaleMode, int argLogBase);
        void SetXScale(double argnXMin, double argnXMax, int argnXDivisions, double argnXDivSize, TScaleMode argnXScaleMode, int argLogBase);
        /// <summary>
        /// Each ref argument is passed by pointer, so the native side can both read the value
        /// supplied and write a new one back into the caller's variable.
        /// </summary>
        void DetermineDefaultXValues(ref double argnXMin, ref double argnXMax, ref double argnXOffset, ref double argnXDivSize, ref int argnXDivisionCount, TScaleMode argnXScaleMode, int argLogScaleBase);
        void RescaleXAxis();
        /// <summary>
        /// Both arguments are interface pointers, so the caller can name a wave that was added, a
        /// wave that was removed, or both in a single call.
        /// </summary>
        void UpdateXAxis([MarshalAs(UnmanagedType.Interface)] IPlottedWave argAddedWave, [MarshalAs(UnmanagedType.Interface)] IPlottedWave argRemovedWave);
        /// <summary>
        /// The IsDigital and IsPartial pairs sit last in the vtable, after every scaling method.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsDigital();
        void SetProperty_IsDigital([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPartial();
        void SetProperty_IsPartial([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
