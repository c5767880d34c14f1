/*
 * Declares the COM-visible, IUnknown-based interfaces and value types that managed code and COM
 * clients use to exchange calls about charts, waves, labels, legends, wave lists and an X axis. It
 * also covers a view manager that takes refresh, zoom, scroll and paint requests, and a callback
 * that reports expression and plot edits. Each interface is laid out as a raw vtable, so calls
 * bind by slot position rather than by name, and declaration order is part of the contract.
 * Strings cross as BSTRs, booleans as single bytes and object references as interface pointers.
 * The byte-sized enums and the sequential struct fix the sizes and offsets the other side reads.
 */
using System;
using System.Runtime.InteropServices;

namespace SDFInterfaces
{
    /// <summary>
    /// With InterfaceIsIUnknown the vtable is IUnknown's three methods followed by these methods in
    /// declaration order. The Guid is the IID a client passes to QueryInterface, so changing either
    /// one breaks existing callers.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("E78F79E0-AF11-4599-8DB4-671219856E6D")]
    public interface IViewManager
    {
        /// <summary>
        /// For interface methods a bool defaults to a two-byte VARIANT_BOOL; I1 makes it one byte
        /// instead, and any nonzero byte reads as true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled();
        void SetProperty_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        void InvalidateWindows();
        void FullUpdate();
        void UpdateChartTabs();
        void XDivisionChange();
        void NewPlotAdded();
        void SelectWave([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave);
        void UpdateCursorValues();
        void UpdateWaveMeasurementValues();
        void UpdateWavesList();
        void UpdateMeasurementsList();
        void UpdatePanelControls();
        void ReportRunComplete();
        void InvalidChart();
        void Scroll(BasicTypes.TScrollDirection argScrollDirection);
        /// <summary>
        /// [In] marks the interface pointer as input only, so no replacement pointer is marshalled
        /// back to the caller after the call.
        /// </summary>
        void Export_ToScreen_Paint([In, MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive);
        void DestroyingPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitive argPrimitive);
        void ZoomInAtCursor();
        void ZoomOutAtCursor();
        void ZoomInAtCentre();
        void ZoomOutAtCentre();
        void BeginSimViewBusy();
        void EndSimViewBusy();
        void OnPaint();
    }

    /// <summary>
    /// In .NET COM interop an interface's vtable holds only the methods declared in it, not those
    /// of its base interfaces. The first four members are therefore declared again here and take
    /// the leading slots; the same four lead IWaveLabel, IWaveLegend and IXAxis in the same order.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3E4938E8-6836-4A41-B5B8-661D2E0096A6")]
    public interface IWave : IPrimitive
    {
        /// <summary>
        /// IntPtr carries the handle as a raw pointer-sized value that the marshaller neither
        /// interprets nor releases.
        /// </summary>
        IntPtr GetProperty_IObjectHandle();
        BasicTypes.TViewablePrimitiveId GetProperty_ViewablePrimitiveId();
        void SetProperty_BoundingRect(rt_basic.TRect argValue);
        rt_basic.TRect GetProperty_BoundingRect();
        [return: MarshalAs(UnmanagedType.Interface)] IChart GetProperty_ParentChart();
        void SetProperty_ParentChart([MarshalAs(UnmanagedType.Interface)] IChart argValue);
        /// <summary>
        /// For a BStr return the callee allocates the BSTR; the marshaller copies it into a managed
        /// string, frees it, and turns a null BSTR into null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_Name();
        /// <summary>
        /// For a BStr argument the marshaller allocates the BSTR for the duration of the call and
        /// frees it afterwards, so a callee that keeps the text must copy it.
        /// </summary>
        void SetProperty_Name([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_YUnits();
        void SetProperty_YUnits([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_XUnits();
        void SetProperty_XUnits([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_Hint();
        void SetProperty_Hint([MarshalAs(UnmanagedType.BStr)] string argValue);
        Rt_SimView.TDataType GetProperty_DataType();
        void SetProperty_DataType(Rt_SimView.TDataType argValue);
        Rt_SimView.TDataType GetProperty_XDataType();
        void SetProperty_XDataType(Rt_SimView.TDataType argValue);
        int GetProperty_PointCount();
        /// <summary>
        /// This placeholder holds one vtable slot between GetProperty_PointCount and the per-point
        /// getters. Deleting it would shift every later method down one slot, and calls would land
        /// on the wrong implementation.
        /// </summary>
        void DoNotUse_GetProperty_Point_15();

        /// <summary>
        /// Each point has separate real and imaginary parts for X and Y, and these getters return
        /// 32-bit floats. A value given to AddPoint as a double therefore comes back with only
        /// float precision, about seven significant digits.
        /// </summary>
        float GetProperty_XReal(int argIndex);
        float GetProperty_XImag(int argIndex);
        float GetProperty_XPlot(int argIndex);
        float GetProperty_YReal(int argIndex);
        float GetProperty_YImag(int argIndex);
        float GetProperty_YPlot(int argIndex);

        void SetProperty_XReal(int argIndex, float argValue);
        void SetProperty_XImag(int argIndex, float argValue);
        void SetProperty_YReal(int argIndex, float argValue);
        void SetProperty_YImag(int argIndex, float argValue);

        double GetProperty_YValue(double argXValue);
        double GetProperty_XValue(double argYValue);

        [return: MarshalAs(UnmanagedType.I1)] Boolean GetProperty_XComplex();
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetProperty_YComplex();

        int AddPoint(double argRealX, double argImagX, double argRealY, double argImagY);
        void InsertPoint(double argRealX, double argImagX, double argRealY, double argImagY, int argIndex);
        void ClearPoints();
        /// <summary>
        /// Ref parameters marshal as pointers that the callee writes through. They are in/out, so
        /// the caller's starting values are passed in too and should be initialised.
        /// </summary>
        void GetState_MinMax(ref double argMinX, ref double argMaxX, ref double argMinY, ref double argMaxY);
        /// <summary>
        /// Overloading is allowed because an IUnknown interface binds by slot, not by name. This
        /// overload takes the slot after the first one, so swapping the two declarations would swap
        /// which implementation each call reaches.
        /// </summary>
        void GetState_MinMax(ref double argMinX, ref double argMaxX, ref double argMinY, ref double argMaxY, BasicTypes.TScaleMode argnXScaleMode, int argLogScaleBase);

      /// <summary>
      /// Each measurement query takes a TCoord range by value and returns a one-byte boolean, while
      /// the measured values come back through the ref parameters.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)] Boolean GetRiseFallTime(BasicTypes.TCoord argMin, BasicTypes.TCoord argMax, ref double argRiseTime, ref double argFallTime);
      [return: MarshalAs(UnmanagedType.I1)] Boolean GetMinimum(BasicTypes.TCoord argMin, BasicTypes.TCoord argMax, ref BasicTypes.TCoord argResult);
      [return: MarshalAs(UnmanagedType.I1)] Boolean GetMaximum(BasicTypes.TCoord argMin, BasicTypes.TCoord argMax, ref BasicTypes.TCoord argResult);
      [return: MarshalAs(UnmanagedType.I1)] Boolean GetLineValues(BasicTypes.TCoord argMin, BasicTypes.TCoord argMax, ref double argBaseVal, ref double argTopVal);
      [return: MarshalAs(UnmanagedType.I1)] Boolean GetTopLine(BasicTypes.TCoord argMin, BasicTypes.TCoord argMax, ref double argResult);
      [return: MarshalAs(UnmanagedType.I1)] Boolean GetNextPeak(int argCurrentDataPoint, int argDirection, ref BasicTypes.TCoord argResult);
      [return: MarshalAs(UnmanagedType.I1)] Boolean GetNextTrough(int argCurrentDataPoint, int argDirection, ref BasicTypes.TCoord argResult);
        void SetDataIndeces([MarshalAs(UnmanagedType.I1)] bool argnXComplexFlag, [MarshalAs(UnmanagedType.I1)] bool argYComplexFlag);
        [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_Suffix();
        void SetProperty_Suffix([MarshalAs(UnmanagedType.BStr)] string argValue);
        void GetXScaleMode(ref BasicTypes.TScaleMode argXScaleMode, ref int argXLogScaleBase);
        void GetYScaleMode(ref BasicTypes.TScaleMode argYScaleMode, ref int argYLogScaleBase);
        /// <summary>
        /// The chart type, scale mode and log base are passed on every call, so the plot value for
        /// one index depends on these arguments as well as on the wave. GetPlotPoint returns both
        /// coordinates through its two ref doubles.
        /// </summary>
        double GetXPlotPoint(int argIndex, Rt_SimView.TSimViewChartType argChartType, BasicTypes.TScaleMode argXScaleMode, int argXLogScaleBase);
        double GetYPlotPoint(int argIndex, Rt_SimView.TSimViewChartType argChartType, BasicTypes.TScaleMode argYScaleMode, int argYLogScaleBase);
        void GetPlotPoint(int argIndex, Rt_SimView.TSimViewChartType argChartType, BasicTypes.TScaleMode argXScaleMode, int argXLogScaleBase, BasicTypes.TScaleMode argYScaleMode, int argYLogScaleBase, ref double argXPlot, ref double argYPlot);
        /// <summary>
        /// These two adjacent placeholders hold the last slots of the vtable, so any member added
        /// later must go after them.
        /// </summary>
        void DoNotUse_GetDataList_50();
        void DoNotUse_GetDataIndeces_51();
    }

    /// <summary>
    /// Every method names the target chart by a BSTR id and returns void, so the receiver cannot
    /// send a result back through this interface.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("353FEEB4-6CB5-413C-87C0-796F88ABFE0A")]
    public interface IWaveChangesCallback
    {
        /// <summary>
        /// TExpressionData is passed by value: for the call, its BSTR fields are marshalled into an
        /// unmanaged copy of the struct.
        /// </summary>
        void AddExpression([MarshalAs(UnmanagedType.BStr)] string argChartId, TExpressionData argExpressionData, [MarshalAs(UnmanagedType.Interface)] IMeasurementInfo argMeasurements);
        /// <summary>
        /// One call carries both the old and the new expression data and measurement info, so the
        /// receiver sees the whole change at once.
        /// </summary>
        void SetExpression([MarshalAs(UnmanagedType.BStr)] string argChartId, TExpressionData argOldExpressionData, TExpressionData argNewExpressionData, [MarshalAs(UnmanagedType.Interface)] IMeasurementInfo argOldMeasurements, [MarshalAs(UnmanagedType.Interface)] IMeasurementInfo argNewMeasurements);
        void RemoveExpression([MarshalAs(UnmanagedType.BStr)] string argChartId, TExpressionData argExpressionData, [MarshalAs(UnmanagedType.Interface)] IMeasurementInfo argMeasurements);
        void MovePlot([MarshalAs(UnmanagedType.BStr)] string argChartId, int argFromIndex, int argToIndex);
        void RemovePlot([MarshalAs(UnmanagedType.BStr)] string argChartId, int argIndex);
    }

    /// <summary>
    /// GetProperty_ParentWave returns IPlottedWave, not IWave, so a label's parent is reached
    /// through a different interface than the waves in IWaveList.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("E170F62C-DAF2-4DB2-9B34-B0149972F528")]
    public interface IWaveLabel : IPrimitive
    {
        IntPtr GetProperty_IObjectHandle();
        BasicTypes.TViewablePrimitiveId GetProperty_ViewablePrimitiveId();
        void SetProperty_BoundingRect(rt_basic.TRect argValue);
        rt_basic.TRect GetProperty_BoundingRect();
        [return: MarshalAs(UnmanagedType.Interface)] IPlottedWave GetProperty_ParentWave();
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetProperty_Visible();
        void SetProperty_Visible([MarshalAs(UnmanagedType.I1)] bool argValue);
        int GetProperty_WaveIndex();
        void SetProperty_WaveIndex(int argValue);
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("853E0318-785D-4F45-BB0C-F6F6C3DF05DE")]
    public interface IWaveLegend : IPrimitive
    {
        IntPtr GetProperty_IObjectHandle();
        BasicTypes.TViewablePrimitiveId GetProperty_ViewablePrimitiveId();
        void SetProperty_BoundingRect(rt_basic.TRect argValue);
        rt_basic.TRect GetProperty_BoundingRect();
        [return: MarshalAs(UnmanagedType.Interface)] IPlot GetProperty_ParentPlot();
        int GetProperty_TopWaveIndex();
        void SetProperty_TopWaveIndex(int argValue);
        [return: MarshalAs(UnmanagedType.Interface)] IScrollArrow GetProperty_UpArrow();
        [return: MarshalAs(UnmanagedType.Interface)] IScrollArrow GetProperty_DownArrow();
        /// <summary>
        /// The wave list comes in as an argument rather than being read from the legend, so the
        /// count depends on the list the caller passes.
        /// </summary>
        int GetVisibleWavesCount([MarshalAs(UnmanagedType.Interface)] IPlottedWaveList argWavesList);
    }

    /// <summary>
    /// Because base interfaces add no slots, both lists' methods are spelled out here. The first 17
    /// are placeholders, and the next 17 repeat the same operations (Get through Unlock) in the
    /// same order with an _IPrimitiveList suffix. A call such as Get_IPrimitiveList(2) therefore
    /// goes through the eighteenth declared slot.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("D50A2958-29EF-4907-9135-A32D8982208F")]
    public interface IWaveList : IPrimitiveList, rt_basic.IInterfaceList
    {
        void DoNotUse_Get_0();
        void DoNotUse_GetCapacity_1();
        void DoNotUse_GetCount_2();
        void DoNotUse_Put_3();
        void DoNotUse_SetCapacity_4();
        void DoNotUse_SetCount_5();
        void DoNotUse_Clear_6();
        void DoNotUse_Delete_7();
        void DoNotUse_Exchange_8();
        void DoNotUse_First_9();
        void DoNotUse_IndexOf_10();
        void DoNotUse_Add_11();
        void DoNotUse_Insert_12();
        void DoNotUse_Last_13();
        void DoNotUse_Remove_14();
        void DoNotUse_Lock_15();
        void DoNotUse_Unlock_16();
        /// <summary>
        /// Items cross as object marshalled as an interface pointer, so any COM object is accepted.
        /// Callers cast the results, or use the typed GetProperty_Primitive and GetProperty_Wave at
        /// the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] object Get_IPrimitiveList(int argIndex);
        int GetCapacity_IPrimitiveList();
        int GetCount_IPrimitiveList();
        void Put_IPrimitiveList(int argIndex, [In, MarshalAs(UnmanagedType.Interface)] object argItem);
        void SetCapacity_IPrimitiveList(int argNewCapacity);
        void SetCount_IPrimitiveList(int argNewCount);
        void Clear_IPrimitiveList();
        void Delete_IPrimitiveList(int argIndex);
        void Exchange_IPrimitiveList(int argIndex1, int argIndex2);
        [return: MarshalAs(UnmanagedType.Interface)] object First_IPrimitiveList();
        int IndexOf_IPrimitiveList([In, MarshalAs(UnmanagedType.Interface)] object argItem);
        int Add_IPrimitiveList([In, MarshalAs(UnmanagedType.Interface)] object argItem);
        void Insert_IPrimitiveList(int argIndex, [In, MarshalAs(UnmanagedType.Interface)] object argItem);
        [return: MarshalAs(UnmanagedType.Interface)] object Last_IPrimitiveList();
        int Remove_IPrimitiveList([In, MarshalAs(UnmanagedType.Interface)] object argItem);
        void Lock_IPrimitiveList();
        void Unlock_IPrimitiveList();
        [return: MarshalAs(UnmanagedType.Interface)] IPrimitive GetProperty_Primitive(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)] IWave GetProperty_Wave(int argIndex);
    }

    /// <summary>
    /// The parent chart can only be read here, while the parent plot has both a getter and a
    /// setter.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("F65627B3-73EE-43F9-9535-F97FBEDB932A")]
    public interface IXAxis : IAxis
    {
        IntPtr GetProperty_IObjectHandle();
        BasicTypes.TViewablePrimitiveId GetProperty_ViewablePrimitiveId();
        void SetProperty_BoundingRect(rt_basic.TRect argValue);
        rt_basic.TRect GetProperty_BoundingRect();
        [return: MarshalAs(UnmanagedType.Interface)] IChart GetProperty_ParentChartInterface();
        [return: MarshalAs(UnmanagedType.Interface)] IPlot GetProperty_ParentPlot();
        void SetProperty_ParentPlot([MarshalAs(UnmanagedType.Interface)] IPlot argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_XAxisLabel();
        void SetProperty_XAxisLabel([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_XUnits();
        void SetProperty_XUnits([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// Min, max, division size and division count each have their own getter and setter, and a
        /// matching Auto flag appears further down.
        /// </summary>
        double GetProperty_XMin();
        void SetProperty_XMin(double argValue);
        double GetProperty_XMax();
        void SetProperty_XMax(double argValue);
        double GetProperty_XDivSize();
        void SetProperty_XDivSize(double argValue);
        int GetProperty_XDivisions();
        void SetProperty_XDivisions(int argValue);
        double GetProperty_XOffset();
        void SetProperty_XOffset(double argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetProperty_AutoXMin();
        void SetProperty_AutoXMin([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetProperty_AutoXMax();
        void SetProperty_AutoXMax([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetProperty_AutoXDiv();
        void SetProperty_AutoXDiv([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetProperty_AutoXUnits();
        void SetProperty_AutoXUnits([MarshalAs(UnmanagedType.I1)] bool argValue);
        BasicTypes.TScaleMode GetProperty_XScaleMode();
        void SetProperty_XScaleMode(BasicTypes.TScaleMode argValue);
        int GetProperty_LogScaleBase();
        void SetProperty_LogScaleBase(int argValue);
        double GetProperty_ZoomXOffset();
        void SetProperty_ZoomXOffset(double argValue);
        double GetProperty_ZoomXRange();
        void SetProperty_ZoomXRange(double argValue);
        void CopyPropertiesTo([MarshalAs(UnmanagedType.Interface)] IXAxis argDest);
        /// <summary>
        /// String here is the same System.String as string elsewhere, so BStr marshalling applies
        /// the same way.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] String GetUnitsString();
        [return: MarshalAs(UnmanagedType.BStr)] String GetProperty_InitialXUnits();
        void SetProperty_InitialXUnits([MarshalAs(UnmanagedType.BStr)] String argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetProperty_AutoXLabel();
        void SetProperty_AutoXLabel([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void ResetZoom();
    }

    /// <summary>
    /// A byte underlying type makes each value one byte wide across the interop boundary; the
    /// values run 0, 1, 2.
    /// </summary>
    public enum TExportType : byte
    {
        eExport_WaveForm = 0,
        eExport_Plot = 1,
        eExport_Chart = 2,
    }

    /// <summary>
    /// First and Last bound the enum for loops and range checks: iterating from First to Last
    /// visits 0, 1 and 2. Adding a member after eExport_Chart means updating Last.
    /// </summary>
    public static class TExportTypeConsts
    {
        public const TExportType First = TExportType.eExport_WaveForm;
        public const TExportType Last = TExportType.eExport_Chart;
    }

    /// <summary>
    /// Sequential layout with Pack = 8 keeps the fields in declaration order. In a 64-bit process
    /// the four BSTR pointers take 8 bytes each at offsets 0 to 24, and the four 4-byte integers
    /// sit at 32 to 44, for 48 bytes in all. In 32-bit the pointers take 4 bytes each and the
    /// struct is 32 bytes. Reordering fields moves these offsets.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TExpressionData
    {
        [MarshalAs(UnmanagedType.BStr)] public string ExpressionX;
        [MarshalAs(UnmanagedType.BStr)] public string ExpressionY;
        [MarshalAs(UnmanagedType.BStr)] public string Name;
        [MarshalAs(UnmanagedType.BStr)] public string Units;
        public int PlotIndex;
        public int AxisIndex;
        public uint Color;
        public int MeasNum;
    }

    /// <summary>
    /// As with TExportType, the byte underlying type fixes one byte per value, here 0 and 1.
    /// </summary>
    public enum TInitialFocus : byte
    {
        eFocusChartName = 0,
        eFocusChartTitle = 1,
    }

    /// <summary>
    /// A loop from First to Last covers both values, 0 and 1.
    /// </summary>
    public static class TInitialFocusConsts
    {
        public const TInitialFocus First = TInitialFocus.eFocusChartName;
        public const TInitialFocus Last = TInitialFocus.eFocusChartTitle;
    }
}
