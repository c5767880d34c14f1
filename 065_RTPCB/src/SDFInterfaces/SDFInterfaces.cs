/*
 * Defines the COM-visible contracts through which the simulation view and native code exchange
 * objects. One host callback creates server modules, painters, source waves, measurements and
 * postprocessor commands, and it stores and recalls waves. A command interface takes each
 * command's parameters as a writable string buffer. Further interfaces expose smoke records, table
 * controls, single source waves and lists of source waves. Each interface is IUnknown-based, so
 * declaration order is vtable order and must match the native side slot for slot. Strings cross as
 * BSTR or UTF-16 buffers, booleans as one- or four-byte values per attribute, and native handles
 * and command objects as raw IntPtr.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Melnotro;
using Melnotro.Api;
using rt_basic;
using Rt_SimView;
namespace SDFInterfaces
{
    /// <summary>
    /// ComVisible and a fixed Guid give this interface its COM identity, and the native side asks
    /// for it by that IID, so changing the GUID breaks the binding. Because the interface type is
    /// InterfaceIsIUnknown, each method's slot follows directly after the three IUnknown slots in
    /// declaration order, so reordering, inserting or removing members shifts every later call onto
    /// the wrong native function.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("C31854B5-792C-4218-A693-0DBC33A21DCD")]
    public interface ISimViewCallback
    {
        /// <summary>
        /// Interface-typed returns are marshaled as COM interface pointers, so the managed caller
        /// gets a runtime-callable wrapper around the native object rather than a managed copy of
        /// it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ClientServerInterface.IServerModule CreateServerModule();
        /// <summary>
        /// The window handle comes back as a 32-bit int, not an IntPtr, so the native slot must
        /// return exactly a 32-bit value.
        /// </summary>
        int GetMainWindowHandle();
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicallyEditPrimitive GetGraphicallyEditPrimitive(BasicTypes.TViewablePrimitiveId argPrimitiveId);
        /// <summary>
        /// The [In] attribute makes argView travel one way only, so the callee cannot hand a
        /// different view object back through this parameter.
        /// </summary>
        void DoChangePrimitiveGraphically([In][MarshalAs(UnmanagedType.Interface)] ISDFGraphicalView argView, rt_basic.TShiftState argShiftState);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPainter CreatePainter();
        /// <summary>
        /// Both complex flags are marshaled as one-byte I1 values, not the four-byte BOOL that
        /// CheckProcess uses, so the native signature must match each width exactly. They carry the
        /// same names as the two flags that ISourceWave.SetDataIndeces takes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISourceWave CreateSourceWave([In][MarshalAs(UnmanagedType.Interface)] IChart argChart, [MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.I1)] bool argnXComplexFlag, [MarshalAs(UnmanagedType.I1)] bool argYComplexFlag);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMeasurement CreateMeasurement(int argParamsNum);
        /// <summary>
        /// argCommandPtr is an untyped native pointer passed through unchanged, and the marshaler
        /// neither converts it nor manages its lifetime.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPostprocessorCommand CreateMeasHistCommand(IntPtr argCommandPtr);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPostprocessorCommand CreateMeasPlotCommand(IntPtr argCommandPtr);
        /// <summary>
        /// Unlike the histogram, plot and sensitivity factories, the table command gets no command
        /// pointer, only the source chart.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPostprocessorCommand CreateMeasTableCommand([In][MarshalAs(UnmanagedType.Interface)] IChart argSource);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPostprocessorCommand CreateMeasSensCommand(IntPtr argCommandPtr);
        /// <summary>
        /// The smoke command is the only factory here that takes both a raw command pointer and a
        /// source chart.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPostprocessorCommand CreateSmokeCommand(IntPtr argCommandPtr, [In][MarshalAs(UnmanagedType.Interface)] IChart argSource);
        /// <summary>
        /// StoreWave and RecallWave address a wave store by file name and a chart collection.
        /// Recall reports success as a one-byte bool and takes a complex-Y flag, where store takes
        /// the wave object itself.
        /// </summary>
        void StoreWave([MarshalAs(UnmanagedType.BStr)] string argFileName, [MarshalAs(UnmanagedType.Interface)] IChartCollection argChartCollection, [MarshalAs(UnmanagedType.Interface)] IWave argWave);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RecallWave([MarshalAs(UnmanagedType.BStr)] string argFileName, [MarshalAs(UnmanagedType.Interface)] IChartCollection argChartCollection, [MarshalAs(UnmanagedType.I1)] bool argComplexY);
        /// <summary>
        /// argDC is a raw device-context handle. Width, height and the two DPI values describe the
        /// printable area, argPageNum selects the page to draw, and the monochrome flag crosses as
        /// one byte.
        /// </summary>
        void DrawTableToPrinterDC([In][MarshalAs(UnmanagedType.Interface)] IChart argChart, IntPtr argDC, int argWidth, int argHeight, int argDpiX, int argDpiY, int argPageNum, [MarshalAs(UnmanagedType.I1)] bool argMonochromeMode);
        /// <summary>
        /// Takes the same chart, size and DPI arguments as DrawTableToPrinterDC, without the page
        /// number and monochrome flag, so the page count matches that layout.
        /// </summary>
        int GetTablePageCount([In][MarshalAs(UnmanagedType.Interface)] IChart argChart, int argWidth, int argHeight, int argDpiX, int argDpiY);
    }
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("95C9F602-9B01-4419-A6AE-6C0FBF7E93B9")]
    public interface ISimViewCommands
    {
        /// <summary>
        /// Each command takes a StringBuilder marshaled as LPWStr, which arrives as a
        /// null-terminated UTF-16 buffer. By default the buffer is marshaled in and out, so the
        /// callee can read parameters and write results back, limited to the builder's capacity.
        /// </summary>
        void AbortSimulation([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void AddPlot([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void AddWaveToPlot([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void AddYAxis([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ChartSettings([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Clear([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void CopyCommand([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void CopyToClip([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void CopyToClipAsText([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void CreateFFTChart([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void CreateSmokeChart([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void CrossProbeChoose([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void CrossProbeNotify([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void CursorA([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void CursorB([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Cut([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Delete([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void DeleteChart([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void DuplicateChart([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExportChart([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExportPlot([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ExportWaveform([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void EditWaveform([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void FitWaveforms([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void FormatWave([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ImportWaveforms([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void InsertCell([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ModifyWaveColors([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void MoveWaveCursor([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void NewChart([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Paste([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void PlotSettings([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void PrintDocument([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void RecallWaveform([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void RemovePlot([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void RemoveWave([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void RemoveYAxis([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void ClearFilter([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Scroll([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetCurrentAnalysis([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetupDocumentOptions([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetupPrinter([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SetupScaling([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void SourceData([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void StoreWaveform([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void XAxisSettings([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void YAxisSettings([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        void Zoom([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        /// <summary>
        /// The command is chosen by argCommandType, not by which method is called. The three ref
        /// flags are four-byte Win32 BOOLs that carry the caller's values in and the callee's
        /// enabled, checked and visible state back out, and C# requires them to be assigned before
        /// the call.
        /// </summary>
        void CheckProcess(BasicTypes.TCommandType argCommandType, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked, [MarshalAs(UnmanagedType.Bool)] ref bool argVisible);
    }
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("D881CE22-FEAA-40BB-9082-6BBD19135330")]
    public interface ISmokeRecord
    {
        /// <summary>
        /// Names come back as BSTR strings, the numeric fields as doubles, and validity as a
        /// one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetComponentName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterName();
        double GetMeasuredValue();
        double GetLimit();
        double GetPercentage();
        double GetDerating();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMeasurementValid();
    }
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("D6BFBA2C-CDFD-4924-8A7E-F416EE96808B")]
    public interface ISmokeTableCallback : ITableCallback
    {
        /// <summary>
        /// These eight members repeat the ITableCallback members in the same order. A derived
        /// IUnknown interface gets its vtable only from its own declarations, so the base methods
        /// must be listed again here to occupy the slots after IUnknown.
        /// </summary>
        IntPtr CreateTable(IntPtr argHwndParent);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTableValid(IntPtr argControl, IntPtr argHwndParent);
        void SetTableChart(IntPtr argControl, [MarshalAs(UnmanagedType.Interface)] IChart argChart);
        void UpdateTableSize(IntPtr argControl);
        /// <summary>
        /// Background and foreground colors are passed as 32-bit unsigned values, and their packing
        /// is left to the implementation.
        /// </summary>
        void SetTableColor(IntPtr argControl, uint argBgColor, uint argForeColor);
        void ShowTable(IntPtr argControl, [MarshalAs(UnmanagedType.I1)] bool argShow);
        void DrawTableToPrinterDC(IntPtr argControl, IntPtr argDC, int argWidth, int argHeight, int argDpiX, int argDpiY, int argPageNum, [MarshalAs(UnmanagedType.I1)] bool argMonochromeMode);
        int GetTablePageCount(IntPtr argControl, int argWidth, int argHeight, int argDpiX, int argDpiY);
    }
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("38A0BDA9-3B12-4851-8CF1-20AA884F226C")]
    public interface ISourceWave : IWave, IPrimitive, IObjectInterface
    {
        IntPtr GetProperty_IObjectHandle();
        BasicTypes.TViewablePrimitiveId GetProperty_ViewablePrimitiveId();
        void SetProperty_BoundingRect(rt_basic.TRect argValue);
        rt_basic.TRect GetProperty_BoundingRect();
        [return: MarshalAs(UnmanagedType.Interface)]
        IChart GetProperty_ParentChart();
        void SetProperty_ParentChart([MarshalAs(UnmanagedType.Interface)] IChart argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_YUnits();
        void SetProperty_YUnits([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_XUnits();
        void SetProperty_XUnits([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Hint();
        void SetProperty_Hint([MarshalAs(UnmanagedType.BStr)] string argValue);
        Rt_SimView.TDataType GetProperty_DataType();
        void SetProperty_DataType(Rt_SimView.TDataType argValue);
        Rt_SimView.TDataType GetProperty_XDataType();
        void SetProperty_XDataType(Rt_SimView.TDataType argValue);
        int GetProperty_PointCount();
        /// <summary>
        /// Placeholder with no parameters that only holds a vtable slot so that later members keep
        /// their positions. Its name marks it as not to be called.
        /// </summary>
        void DoNotUse_GetProperty_Point_15();
        /// <summary>
        /// The per-point accessors take a point index and read or write real, imaginary and plotted
        /// parts as float. AddPoint and InsertPoint, by contrast, take double values.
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
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_XComplex();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_YComplex();
        /// <summary>
        /// AddPoint returns an int, and InsertPoint takes the target index as its last parameter.
        /// </summary>
        int AddPoint(double argRealX, double argImagX, double argRealY, double argImagY);
        void InsertPoint(double argRealX, double argImagX, double argRealY, double argImagY, int argIndex);
        void ClearPoints();
        /// <summary>
        /// The two GetState_MinMax overloads each occupy their own slot in declaration order. The
        /// second adds an X scale mode and a log-scale base, and both return the four extremes
        /// through ref doubles.
        /// </summary>
        void GetState_MinMax(ref double argMinX, ref double argMaxX, ref double argMinY, ref double argMaxY);
        void GetState_MinMax(ref double argMinX, ref double argMaxX, ref double argMinY, ref double argMaxY, BasicTypes.TScaleMode argnXScaleMode, int argLogScaleBase);
        /// <summary>
        /// The range queries return a one-byte success flag and deliver their results through ref
        /// parameters. The caller has to initialise those parameters before the call, because C#
        /// passes ref values in as well.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetRiseFallTime(BasicTypes.TCoord argMin, BasicTypes.TCoord argMax, ref double argRiseTime, ref double argFallTime);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetMinimum(BasicTypes.TCoord argMin, BasicTypes.TCoord argMax, ref BasicTypes.TCoord argResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetMaximum(BasicTypes.TCoord argMin, BasicTypes.TCoord argMax, ref BasicTypes.TCoord argResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetLineValues(BasicTypes.TCoord argMin, BasicTypes.TCoord argMax, ref double argBaseVal, ref double argTopVal);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTopLine(BasicTypes.TCoord argMin, BasicTypes.TCoord argMax, ref double argResult);
        /// <summary>
        /// Peak and trough searches start from a data-point index and an integer direction, and
        /// return the found coordinate through argResult.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetNextPeak(int argCurrentDataPoint, int argDirection, ref BasicTypes.TCoord argResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetNextTrough(int argCurrentDataPoint, int argDirection, ref BasicTypes.TCoord argResult);
        void SetDataIndeces([MarshalAs(UnmanagedType.I1)] bool argnXComplexFlag, [MarshalAs(UnmanagedType.I1)] bool argYComplexFlag);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Suffix();
        void SetProperty_Suffix([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// Scale mode and log base come back as a pair through ref parameters. That is the same
        /// pair that GetXPlotPoint, GetYPlotPoint and GetPlotPoint take as input.
        /// </summary>
        void GetXScaleMode(ref BasicTypes.TScaleMode argXScaleMode, ref int argXLogScaleBase);
        void GetYScaleMode(ref BasicTypes.TScaleMode argYScaleMode, ref int argYLogScaleBase);
        double GetXPlotPoint(int argIndex, Rt_SimView.TSimViewChartType argChartType, BasicTypes.TScaleMode argXScaleMode, int argXLogScaleBase);
        double GetYPlotPoint(int argIndex, Rt_SimView.TSimViewChartType argChartType, BasicTypes.TScaleMode argYScaleMode, int argYLogScaleBase);
        /// <summary>
        /// GetPlotPoint combines the X and Y conversions in one call and returns both plotted
        /// values through ref doubles.
        /// </summary>
        void GetPlotPoint(int argIndex, Rt_SimView.TSimViewChartType argChartType, BasicTypes.TScaleMode argXScaleMode, int argXLogScaleBase, BasicTypes.TScaleMode argYScaleMode, int argYLogScaleBase, ref double argXPlot, ref double argYPlot);
        /// <summary>
        /// Two more slot-holding placeholders keep the members after them aligned with the native
        /// vtable.
        /// </summary>
        void DoNotUse_GetDataList_50();
        void DoNotUse_GetDataIndeces_51();
        BasicTypes.TWaveType GetProperty_WaveType();
        void SetProperty_WaveType(BasicTypes.TWaveType argValue);
        double GetProperty_CumulativeError();
        void SetProperty_CumulativeError(double argValue);
        BasicTypes.TGenerationData GetProperty_GenerationData();
        void SetProperty_GenerationData(BasicTypes.TGenerationData argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Generated();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Datapoints();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Imported();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Independent();
        void SetProperty_Independent([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// MakeCopy returns an IPlottedWave, while Replicate returns an ISourceWave.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlottedWave MakeCopy();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISourceWave Replicate();
        void GenerateWave();
        void NameChange(int argChangeIndex);
        /// <summary>
        /// argFFTLength is passed by ref, so the callee can write back the FFT length it actually
        /// used.
        /// </summary>
        void MakeFFTWave([MarshalAs(UnmanagedType.Interface)] ISourceWave argWave, ref int argFFTLength);
        BasicTypes.TVariableType GetProperty_VariableType();
        void SetProperty_VariableType(BasicTypes.TVariableType argValue);
    }
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0721B664-EA2D-4D78-977D-40ED7FDF4A55")]
    public interface ISourceWaveList : IWaveList, IPrimitiveList, rt_basic.IInterfaceList
    {
        /// <summary>
        /// The seventeen placeholders mirror, in the same order, the seventeen _IPrimitiveList
        /// members below. They fill the leading slots so that the typed list members land at the
        /// positions the native list expects.
        /// </summary>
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
        /// The new modifier hides inherited members with the same name, so each redeclaration gets
        /// its own slot in this interface's vtable. List items travel as untyped interface objects,
        /// and the caller casts them to the concrete interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new object Get_IPrimitiveList(int argIndex);
        new int GetCapacity_IPrimitiveList();
        new int GetCount_IPrimitiveList();
        new void Put_IPrimitiveList(int argIndex, [In][MarshalAs(UnmanagedType.Interface)] object argItem);
        new void SetCapacity_IPrimitiveList(int argNewCapacity);
        new void SetCount_IPrimitiveList(int argNewCount);
        new void Clear_IPrimitiveList();
        new void Delete_IPrimitiveList(int argIndex);
        new void Exchange_IPrimitiveList(int argIndex1, int argIndex2);
        [return: MarshalAs(UnmanagedType.Interface)]
        new object First_IPrimitiveList();
        new int IndexOf_IPrimitiveList([In][MarshalAs(UnmanagedType.Interface)] object argItem);
        new int Add_IPrimitiveList([In][MarshalAs(UnmanagedType.Interface)] object argItem);
        new void Insert_IPrimitiveList(int argIndex, [In][MarshalAs(UnmanagedType.Interface)] object argItem);
        [return: MarshalAs(UnmanagedType.Interface)]
        new object Last_IPrimitiveList();
        new int Remove_IPrimitiveList([In][MarshalAs(UnmanagedType.Interface)] object argItem);
        new void Lock_IPrimitiveList();
        new void Unlock_IPrimitiveList();
        /// <summary>
        /// GetProperty_Primitive is also redeclared with new so that it takes the slot right after
        /// Unlock_IPrimitiveList.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitive GetProperty_Primitive(int argIndex);
        /// <summary>
        /// GetProperty_Wave and GetProperty_SourceWave index the same list but return progressively
        /// narrower interface types.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IWave GetProperty_Wave(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISourceWave GetProperty_SourceWave(int argIndex);
    }
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9D54098C-E1AD-420A-9D84-281A17880745")]
    public interface ITableCallback
    {
        /// <summary>
        /// CreateTable takes a parent window handle and returns an IntPtr. Every other method
        /// addresses a table through an IntPtr argControl, and IsTableValid also receives a parent
        /// handle for its check.
        /// </summary>
        IntPtr CreateTable(IntPtr argHwndParent);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTableValid(IntPtr argControl, IntPtr argHwndParent);
        void SetTableChart(IntPtr argControl, [MarshalAs(UnmanagedType.Interface)] IChart argChart);
        void UpdateTableSize(IntPtr argControl);
        void SetTableColor(IntPtr argControl, uint argBgColor, uint argForeColor);
        void ShowTable(IntPtr argControl, [MarshalAs(UnmanagedType.I1)] bool argShow);
        /// <summary>
        /// The printer-drawing and page-count members use the same size and DPI arguments as the
        /// host callback's table printing, with the table addressed by argControl instead of a
        /// chart.
        /// </summary>
        void DrawTableToPrinterDC(IntPtr argControl, IntPtr argDC, int argWidth, int argHeight, int argDpiX, int argDpiY, int argPageNum, [MarshalAs(UnmanagedType.I1)] bool argMonochromeMode);
        int GetTablePageCount(IntPtr argControl, int argWidth, int argHeight, int argDpiX, int argDpiY);
    }
}
