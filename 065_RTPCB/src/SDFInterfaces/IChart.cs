/*
 * Declares the COM contract for a chart: its layout, axis scaling, measurement flags and cursors;
 * its lists of plots, plotted waves, source waves and table waves; and the creation of equation
 * waves. The interface is IUnknown-based only, so callers bind by vtable slot. The declaration
 * order of every member, including overloads and DoNotUse placeholders, fixes those slots. Strings
 * cross as BSTRs, flags as one-byte values and related objects as interface pointers, while a few
 * results are raw pointer-sized integers. It also inherits IPrimitive and IObjectInterface, and
 * this listing adds the chart-specific members.
 */
namespace SDFInterfaces;
using System.Text;
using System.Runtime.InteropServices;
using BasicTypes;
using Rt_SimView;

/// <summary>
/// InterfaceIsIUnknown gives no IDispatch support, so callers cannot bind to members by name at run
/// time. Inserting, removing or reordering a member shifts the slots of every member after it and
/// breaks callers built against the old layout.
/// </summary>
[ComVisible(true),
InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
Guid("0F27A8EE-8FF8-40F4-AFEA-28BF17EAAA4B")]
public interface IChart : IPrimitive, IObjectInterface
{
	/// <summary>
	/// A pointer-sized integer, not an interface, so the marshaller applies no reference counting
	/// or conversion to the returned value.
	/// </summary>
	nint GetProperty_IObjectHandle();

	TViewablePrimitiveId GetProperty_ViewablePrimitiveId();

	/// <summary>
	/// The rectangle is passed by value, so changing a returned copy does not move the chart until
	/// it is set back through this method.
	/// </summary>
	void SetProperty_BoundingRect(rt_basic.TRect argValue);

	rt_basic.TRect GetProperty_BoundingRect();

	/// <summary>
	/// Returned as a COM interface pointer, so the managed caller receives a runtime-callable
	/// wrapper rather than the object itself.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IChartCollection GetProperty_Parent();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPainter GetProperty_Painter();

	TChartView GetProperty_View();

	/// <summary>
	/// The callee allocates the returned BSTR. The interop layer copies it into a managed string
	/// and then frees it, so ownership passes to the marshaller.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_Name();

	void SetProperty_Name([MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_Title();

	void SetProperty_Title([MarshalAs(UnmanagedType.BStr)] string argValue);

	/// <summary>
	/// With I1 the flag crosses as one byte, where zero is false and any other value is true.
	/// Without it, COM interop would use a two-byte VARIANT_BOOL, so the native side must use the
	/// same one-byte width.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_ComplexY();

	void SetProperty_ComplexY([MarshalAs(UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// Pairs with GetProperty_Plot, which takes an int position, and with
	/// GetProperty_PlotIndexByPlot, which maps an interface pointer back to a position.
	/// </summary>
	int GetProperty_PlotCount();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPlot GetProperty_Plot(int argIndex);

	int GetProperty_PlotIndexByPlot([MarshalAs(UnmanagedType.Interface)] IPlot argPlot);

	int GetProperty_CursorCount();

	[return: MarshalAs(UnmanagedType.Interface)]
	IMeasurementCursor GetProperty_CursorInterface(int argIndex);

	/// <summary>
	/// An indexed setter: it replaces the cursor interface stored at argIndex rather than adding a
	/// new one.
	/// </summary>
	void SetProperty_CursorInterface(int argIndex, [MarshalAs(UnmanagedType.Interface)] IMeasurementCursor argCursor);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPlot GetProperty_ActivePlot();

	void SetProperty_ActivePlot([MarshalAs(UnmanagedType.Interface)] IPlot argValue);

	/// <summary>
	/// There is no matching index setter; the active plot changes only through
	/// SetProperty_ActivePlot.
	/// </summary>
	int GetProperty_ActivePlotIndex();

	[return: MarshalAs(UnmanagedType.Interface)]
	IDocumentOptions GetProperty_DocumentOptions();

	[return: MarshalAs(UnmanagedType.Interface)]
	IChartOptions GetProperty_ChartOptions();

	[return: MarshalAs(UnmanagedType.Interface)]
	IChartTitle GetProperty_ChartTitle();

	TSimViewChartType GetProperty_ChartType();

	void SetProperty_ChartType(TSimViewChartType argValue);

	int GetProperty_VisiblePlots();

	void SetProperty_VisiblePlots(int argValue);

	int GetProperty_SourceWaveCount();

	[return: MarshalAs(UnmanagedType.Interface)]
	ISourceWave GetProperty_SourceWave(int argIndex);

	/// <summary>
	/// Name lookups come in two forms, one returning a position and one returning the ISourceWave
	/// itself. The name crosses as a BSTR.
	/// </summary>
	int GetProperty_SourceWaveIndexByName([MarshalAs(UnmanagedType.BStr)] string argName);

	[return: MarshalAs(UnmanagedType.Interface)]
	ISourceWave GetProperty_SourceWaveByName([MarshalAs(UnmanagedType.BStr)] string argName);

	int GetProperty_TopIndex();

	void SetProperty_TopIndex(int argValue);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPlot GetProperty_TopPlot();

	[return: MarshalAs(UnmanagedType.Interface)]
	IPlottedWave GetProperty_ActiveWave();

	void SetProperty_ActiveWave([MarshalAs(UnmanagedType.Interface)] IPlottedWave argValue);

	int GetProperty_PlottedWaveCount();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_IsYComplex();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_XAxisLabel();

	void SetProperty_XAxisLabel([MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_XUnits();

	void SetProperty_XUnits([MarshalAs(UnmanagedType.BStr)] string argValue);

	double GetProperty_XMin();

	void SetProperty_XMin(double argValue);

	double GetProperty_XMax();

	void SetProperty_XMax(double argValue);

	double GetProperty_XDivSize();

	void SetProperty_XDivSize(double argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_AutoXMin();

	void SetProperty_AutoXMin([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_AutoXMax();

	void SetProperty_AutoXMax([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_AutoXDiv();

	void SetProperty_AutoXDiv([MarshalAs(UnmanagedType.I1)] bool argValue);

	TScaleMode GetProperty_XScaleMode();

	void SetProperty_XScaleMode(TScaleMode argValue);

	int GetProperty_LogScaleBase();

	void SetProperty_LogScaleBase(int argValue);

	TDataType GetProperty_XDataType();

	void SetProperty_XDataType(TDataType argValue);

	TScaleMode GetProperty_YScaleMode();

	void SetProperty_YScaleMode(TScaleMode argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_DisplayMeasurements();

	void SetProperty_DisplayMeasurements([MarshalAs(UnmanagedType.I1)] bool argValue);

	TDeltaType GetProperty_DeltaItem();

	void SetProperty_DeltaItem(TDeltaType argValue);

	int GetProperty_XDivisions();

	void SetProperty_XDivisions(int argValue);

	double GetProperty_XOffset();

	void SetProperty_XOffset(double argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_FourierFlag();

	void SetProperty_FourierFlag([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_SimRunning();

	void SetProperty_SimRunning([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_RestoredFlag();

	void SetProperty_RestoredFlag([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_UseInitialXMinMax();

	void SetProperty_UseInitialXMinMax([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_InitializeXNeeded();

	void SetProperty_InitializeXNeeded([MarshalAs(UnmanagedType.I1)] bool argValue);

	double GetProperty_CurrentXVal();

	void SetProperty_CurrentXVal(double argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_UpdateFilteredStatus();

	void SetProperty_UpdateFilteredStatus([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_IsPrinting();

	void SetProperty_IsPrinting([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_IsMetafile();

	void SetProperty_IsMetafile([MarshalAs(UnmanagedType.I1)] bool argValue);

	int GetProperty_ActiveCursorIndex();

	void SetProperty_ActiveCursorIndex(int argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_AutoMargins();

	void SetProperty_AutoMargins([MarshalAs(UnmanagedType.I1)] bool argValue);

	int GetProperty_LeftMargin();

	void SetProperty_LeftMargin(int argValue);

	int GetProperty_RightMargin();

	void SetProperty_RightMargin(int argValue);

	/// <summary>
	/// Unlike GridLeft, GridRight and GridDivWidth, the grid width can only be read here.
	/// </summary>
	int GetProperty_GridWidth();

	int GetProperty_GridDivWidth();

	void SetProperty_GridDivWidth(int argValue);

	int GetProperty_GridLeft();

	void SetProperty_GridLeft(int argValue);

	int GetProperty_GridRight();

	void SetProperty_GridRight(int argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_IsXAxisInDefaultState();

	TDataType GetProperty_PrimaryYDataType();

	void SetProperty_PrimaryYDataType(TDataType argValue);

	int GetProperty_PlotsPerPrintedPage();

	void SetProperty_PlotsPerPrintedPage(int argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_UniqueId();

	void SetProperty_UniqueId([MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_KeepXYScale();

	void SetProperty_KeepXYScale([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetProperty_RelatedChartId();

	void SetProperty_RelatedChartId([MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_IsMeasurementHistogramChart();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_IsMeasurementPlotChart();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_IsMeasurementTableChart();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_IsSensitivityChart();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_IsSmokeChart();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_AcRms();

	void SetProperty_AcRms([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_Average();

	void SetProperty_Average([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_BminusA();

	void SetProperty_BminusA([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_Frequency();

	void SetProperty_Frequency([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_Maximum();

	void SetProperty_Maximum([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_Minimum();

	void SetProperty_Minimum([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_RMS();

	void SetProperty_RMS([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_XY();

	void SetProperty_XY([MarshalAs(UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// Takes no arguments and returns nothing. Keeping it declared holds its slot, so every method
	/// after it stays at the offset that callers expect.
	/// </summary>
	void DoNotUse_GetProperty_CursorData_133(); // do not use cursor

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_CursorAWaveOnPlot([MarshalAs(UnmanagedType.Interface)] IPlot argPlot);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetProperty_CursorBWaveOnPlot([MarshalAs(UnmanagedType.Interface)] IPlot argPlot);

	void ClearActivePrimitive();

	void DeleteActivePrimitive();

	void DeleteActiveWave();

	void DeleteActivePlot();

	int AddPlot([MarshalAs(UnmanagedType.Interface)] IPlot argPlot);

	void InsertPlot(int argPlotIndex, [MarshalAs(UnmanagedType.Interface)] IPlot argPlot);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPlot GetOrCreatePlot(int argProfilePlotNumber, [MarshalAs(UnmanagedType.I1)] bool argIsDigital);

	void RemovePlot([MarshalAs(UnmanagedType.Interface)] IPlot argPlot);

	[return: MarshalAs(UnmanagedType.I1)]
	bool MovePlot(int argFromIndex, int argToIndex);

	void ClearPlots();

	/// <summary>
	/// argPlot is passed by reference, so the callee can replace or clear the caller's variable.
	/// argRemovePlot is a separate one-byte flag.
	/// </summary>
	void ClearPlot([MarshalAs(UnmanagedType.Interface)] ref IPlot argPlot, [MarshalAs(UnmanagedType.I1)] bool argRemovePlot);

	/// <summary>
	/// The default width of 0 is compiled into each call site that omits the argument, so the
	/// implementation receives 0 in that case.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IPlot AppendNewPlot([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave, int argPlotWidth = 0);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPlot InsertNewPlot([MarshalAs(UnmanagedType.Interface)] IPlot argReferencePlot);

	void UpdateAllTables();

	/// <summary>
	/// The overloads occupy separate slots in declaration order: the parameterless form comes first
	/// and the int form second.
	/// </summary>
	void UpdateAllPlots();


	/// <summary>
	/// Same name as the previous method but a distinct slot that takes a point index.
	/// </summary>
	void UpdateAllPlots(int argPointIndex);

	void SizeAllPlots();

	void FitWaveforms();

	int PlotNumberToProfilePlotNumber(int argPlotNumber);

	int ProfilePlotNumberToPlotNumber(int argProfilePlotNumber);

	[return: MarshalAs(UnmanagedType.I1)]
	bool PlotsAreInSameSet(int argPlotNumber1, int argPlotNumber2);

	[return: MarshalAs(UnmanagedType.I1)]
	bool PlotIsFirstInSet(int argPlotNumber);

	[return: MarshalAs(UnmanagedType.I1)]
	bool PlotIsLastInSet(int argPlotNumber);

	/// <summary>
	/// The three flags default to false at the call site. ShowWaveEx takes the same wave and flags
	/// with argReportAddWave inserted before them.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IPlot ShowWave([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave, [MarshalAs(UnmanagedType.I1)] bool argForceNewPlotFlag = false, [MarshalAs(UnmanagedType.I1)] bool argNewAxisFlag = false, [MarshalAs(UnmanagedType.I1)] bool argKeepColorFlag = false);

	/// <summary>
	/// The wave reference is passed by ref, so after the call the caller's variable may hold a
	/// different pointer or null.
	/// </summary>
	void DeleteWave([MarshalAs(UnmanagedType.Interface)] ref IPlottedWave argWave);

	void HideWave([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave);

	/// <summary>
	/// argNewAxisFlag is an in/out byte. The caller supplies a value and reads back whatever the
	/// callee stores, separate from the bool result.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool EditWave([MarshalAs(UnmanagedType.I1)] ref bool argNewAxisFlag, [MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave);

	int GetPlotIndexByWave([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave);

	int GetPlotIndexByAxis([MarshalAs(UnmanagedType.Interface)] IPlotAxis argAxis);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPlot GetPlotByAxis([MarshalAs(UnmanagedType.Interface)] IPlotAxis argAxis);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPlot GetPlotByWave([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave);

	[return: MarshalAs(UnmanagedType.I1)]
	bool MoveWave([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave, [MarshalAs(UnmanagedType.Interface)] IPlot argToPlot, [MarshalAs(UnmanagedType.Interface)] IPlotAxis argToAxis, int argToIndex);

	/// <summary>
	/// argRescaleFlag defaults to true, so callers that omit it pass true; only an explicit false
	/// turns it off.
	/// </summary>
	void AddWaveToTargetPlot([MarshalAs(UnmanagedType.Interface)] IPlottedWave argMovedWave, [MarshalAs(UnmanagedType.Interface)] IPlot argTargetPlot, [MarshalAs(UnmanagedType.I1)] bool argNewAxisFlag, [MarshalAs(UnmanagedType.I1)] bool argRescaleFlag = true);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPlottedWave AddAWave([MarshalAs(UnmanagedType.I1)] ref bool argNewAxisFlag);

    /// <summary>
    /// The overloads grow step by step. This base form takes an equation, name, data type and two
    /// placement flags. Later forms add a colour, then a Y unit buffer, then a suffix and hint,
    /// then an X equation and X unit buffer, and finally a pre-parsed engine expression.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPlottedWave AddEquationWave([MarshalAs(UnmanagedType.BStr)] string argEquation, [MarshalAs(UnmanagedType.BStr)] string argWaveName, TDataType argDataType,
        [MarshalAs(UnmanagedType.I1)] bool argForceNewPlotFlag, [MarshalAs(UnmanagedType.I1)] bool argNewAxisFlag);

    /// <summary>
    /// argColor crosses as an unsigned 32-bit value with no conversion.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPlottedWave AddEquationWave([MarshalAs(UnmanagedType.BStr)] string argEquation, [MarshalAs(UnmanagedType.BStr)] string argWaveName, TDataType argDataType,
        [MarshalAs(UnmanagedType.I1)] bool argForceNewPlotFlag, [MarshalAs(UnmanagedType.I1)] bool argNewAxisFlag, uint argColor);

    /// <summary>
    /// The LPWStr StringBuilder is passed as a writable UTF-16 buffer sized to the builder's
    /// capacity, and its contents are copied back after the call. The capacity must hold whatever
    /// text the callee writes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPlottedWave AddEquationWave([MarshalAs(UnmanagedType.BStr)] string argEquation, [MarshalAs(UnmanagedType.BStr)] string argWaveName, TDataType argDataType,
        [MarshalAs(UnmanagedType.I1)] bool argForceNewPlotFlag, [MarshalAs(UnmanagedType.I1)] bool argNewAxisFlag, uint argColor, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argYUnitStr);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPlottedWave AddEquationWave([MarshalAs(UnmanagedType.BStr)] string argEquation, [MarshalAs(UnmanagedType.BStr)] string argWaveName, TDataType argDataType,
        [MarshalAs(UnmanagedType.I1)] bool argForceNewPlotFlag, [MarshalAs(UnmanagedType.I1)] bool argNewAxisFlag, uint argColor, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argYUnitStr,
        [MarshalAs(UnmanagedType.BStr)] string argSuffix, [MarshalAs(UnmanagedType.BStr)] string argHint);

    /// <summary>
    /// Adds an X equation and a second writable buffer for X units. The Y and X buffers are
    /// separate builders, each needing its own capacity.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPlottedWave AddEquationWave([MarshalAs(UnmanagedType.BStr)] string argEquation, [MarshalAs(UnmanagedType.BStr)] string argXEquation, [MarshalAs(UnmanagedType.BStr)] string argWaveName, TDataType argDataType,
        [MarshalAs(UnmanagedType.I1)] bool argForceNewPlotFlag, [MarshalAs(UnmanagedType.I1)] bool argNewAxisFlag, uint argColor, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argYUnitStr, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argXUnitStr, [MarshalAs(UnmanagedType.BStr)] string argSuffix, [MarshalAs(UnmanagedType.BStr)] string argHint);
    /// <summary>
    /// argEngineExpression has the same nint type that ParseExpression returns, so a parsed
    /// expression can be passed here together with the equation text. The [In] strings are
    /// marshalled only toward the callee.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPlottedWave AddEquationWave([In][MarshalAs(UnmanagedType.BStr)] string argEquation, nint argEngineExpression, [In][MarshalAs(UnmanagedType.BStr)] string argXEquation, [In][MarshalAs(UnmanagedType.BStr)] string argWaveName, TDataType argDataType,
        [MarshalAs(UnmanagedType.I1)] bool argForceNewPlotFlag, [MarshalAs(UnmanagedType.I1)] bool argNewAxisFlag, uint argColor, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argYUnitStr, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argXUnitStr, [In][MarshalAs(UnmanagedType.BStr)] string argSuffix, [In][MarshalAs(UnmanagedType.BStr)] string argHint);
    /// <summary>
    /// Takes the existing wave plus its replacement equation, name and data type, all by value, so
    /// nothing is written back to the caller.
    /// </summary>
    void UpdateEquationWave([MarshalAs(UnmanagedType.Interface)] IPlottedWave argEquationWave, [MarshalAs(UnmanagedType.BStr)] string argNewEquation, [MarshalAs(UnmanagedType.BStr)] string argNewWaveName, TDataType argNewDataType);

    /// <summary>
    /// Takes two pointer-sized expressions, one for Y and one for X, plus the target wave. The nint
    /// values pass through as raw integers without ownership transfer by the marshaller.
    /// </summary>
    void CreateEquationWave(nint argExpression, nint argXExpression, [In][MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave);

    [return: MarshalAs(UnmanagedType.I1)]
    bool DefineNewWaveform([MarshalAs(UnmanagedType.I1)] bool argNewPlotFlag);

    void UpdateFilteredStatusOfWaves();

    void ChangeColors();

    /// <summary>
    /// Pairs with GetWaveById: one maps a wave to an int id and the other maps that id back to a
    /// wave.
    /// </summary>
    int GetIdByWave([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPlottedWave GetWaveById(int argnId);

    void DrawCursors();

    int IndexOfCursor([MarshalAs(UnmanagedType.Interface)] IMeasurementCursor argCursor);

    [return: MarshalAs(UnmanagedType.I1)]
    bool PlotHasCursor([MarshalAs(UnmanagedType.Interface)] IPlot argPlot);

    [return: MarshalAs(UnmanagedType.I1)]
    bool HasNegativeXValues();

    /// <summary>
    /// The five limits are passed by reference, so the callee can overwrite the caller's variables.
    /// The scale mode and log base are read-only inputs by value.
    /// </summary>
    void DetermineDefaultXValues(ref double argnXMin, ref double argnXMax, ref double argnXOffset, ref double argnXDivSize, ref int argnXDivisionCount, TScaleMode argnXScaleMode, int argLogScaleBase);

    void RescaleToXLimits();

    void SetWaveFilteredStatusUpdateRequired();

    int GetState_XScaleFieldWidth();

    int GetState_YScaleFieldWidth();

    int GetState_WaveLabelFieldWidth();

    int GetMaxXAxisPrecision();

    /// <summary>
    /// Returns an int for the added wave, which can be passed to DeleteSourceWave(int).
    /// </summary>
    int AddSourceWave([MarshalAs(UnmanagedType.Interface)] ISourceWave argWave);

    /// <summary>
    /// Two overloads remove a source wave, either by position or by interface, and each has its own
    /// slot in this order.
    /// </summary>
    void DeleteSourceWave(int argIndex);

    void DeleteSourceWave([MarshalAs(UnmanagedType.Interface)] ISourceWave argWave);

    /// <summary>
    /// A placeholder with no arguments or result that keeps the following members at their slot
    /// offsets.
    /// </summary>
    void DoNotUse_DeleteSourceWaves_197();

    /// <summary>
    /// Here the Y unit text is a plain BSTR input, not a StringBuilder buffer, so no unit text
    /// flows back to the caller.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISourceWave AddNewSourceWave([MarshalAs(UnmanagedType.BStr)] string argWaveName, [MarshalAs(UnmanagedType.I1)] bool argnXComplexFlag, [MarshalAs(UnmanagedType.I1)] bool argYComplexFlag, [MarshalAs(UnmanagedType.BStr)] string argYUnitStr);

    /// <summary>
    /// Identical to the previous overload except for a trailing suffix, and it sits in the next
    /// slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISourceWave AddNewSourceWave([MarshalAs(UnmanagedType.BStr)] string argWaveName, [MarshalAs(UnmanagedType.I1)] bool argnXComplexFlag, [MarshalAs(UnmanagedType.I1)] bool argYComplexFlag, [MarshalAs(UnmanagedType.BStr)] string argYUnitStr,
        [MarshalAs(UnmanagedType.BStr)] string argSuffix);

    [return:  MarshalAs(UnmanagedType.Interface)]
    ISourceWaveList GetCompatibleWavesList([MarshalAs(UnmanagedType.Interface)] IWaveList argWaveList);

    /// <summary>
    /// The data type and error message are in/out. The marshaller passes a BSTR the callee may
    /// replace, then copies the final text back and frees it. The pointer-sized result has the type
    /// accepted by AddEquationWave and CreateEquationWave.
    /// </summary>
    nint ParseExpression([In][MarshalAs(UnmanagedType.BStr)] string argEquation, [In][MarshalAs(UnmanagedType.BStr)] string argSuffix, ref TDataType argDataType, [MarshalAs(UnmanagedType.BStr)] ref string argErrorMessage);

    int GetIndependentSourceWaveIndex();

    /// <summary>
    /// The Table_ methods operate on a separate wave list addressed by int position: count, fetch,
    /// add, remove, move, find, clear and keep.
    /// </summary>
    int Table_WaveCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPlottedWave Table_Waves(int argIndex);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPlottedWave Table_WaveInterfaces(int argIndex);

    void Table_AddWave([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave);

    void Table_RemoveWave(int argIndex);

    [return: MarshalAs(UnmanagedType.I1)]
    bool Table_MoveWave(int argFromIndex, int argToIndex);

    int Table_IndexOfWave([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave);

    void Table_ClearWaves();

    void Table_KeepWaves();

    void InitializeWaveColors();

    [return: MarshalAs(UnmanagedType.I1)]
    bool NeedAxisRedraw([MarshalAs(UnmanagedType.I1)] bool argnIncreasingFlag);

    int GetMaxYAxisPrecision([MarshalAs(UnmanagedType.Interface)] IPlot argPlot);

    void SetState_XMinMax();

    void SetState_InitialGridX();

    /// <summary>
    /// Takes all X-scale parameters in one call, by value, instead of through the separate XMin,
    /// XMax, XDivisions, XScaleMode and LogScaleBase setters.
    /// </summary>
    void SetXScale(double argnXMin, double argnXMax, int argnXDivisions, TScaleMode argnXScaleMode, int argLogBase);

    /// <summary>
    /// Takes a plot-space X value, a pixel width and a range, and returns an int position.
    /// </summary>
    int GetXPosition(double argxPlot, int argWidth, double argxRange);

    /// <summary>
    /// Takes height, width and two offsets as plain ints, by value.
    /// </summary>
    void SetPrintValues(int argHeight, int argWidth, int argXOffset, int argYOffset);

    int GetStandardTopMargin();

    int GetCellularTopMargin();

    int GetTableTopMargin();

    int GetMaxAxisCount();

    /// <summary>
    /// The four edges and the painter go in; a rectangle comes back by value.
    /// </summary>
    rt_basic.TRect GetClipRect(int argLeft, int argTop, int argRight, int argBottom, [MarshalAs(UnmanagedType.Interface)] IPainter argPainter);

    [return: MarshalAs(UnmanagedType.Interface)]
    IChart Replicate();

    void CopyPropertiesTo([MarshalAs(UnmanagedType.Interface)] IChart argDest);

    /// <summary>
    /// A single one-byte flag chooses whether rescaling is requested.
    /// </summary>
    void OnDataComplete([MarshalAs(UnmanagedType.I1)] bool argRescale);

    /// <summary>
    /// Takes a wave interface and an int measurement position.
    /// </summary>
    void ReportMeasurementEnabled([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave, int argMeasIndex);

    /// <summary>
    /// Takes a wave, a plot and a wave list, all as interface pointers; nothing is returned.
    /// </summary>
    void GetWaveRange([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave, [MarshalAs(UnmanagedType.Interface)] IPlot argPlot, [MarshalAs(UnmanagedType.Interface)] IPlottedWaveList argWaveList);

    [return: MarshalAs(UnmanagedType.I1)]
    bool EditWaveMeasurements([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave);

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsApproximationEnabled();

    /// <summary>
    /// Same as ShowWave except for the leading argReportAddWave flag. Its three trailing flags also
    /// default to false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPlot ShowWaveEx([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave, [MarshalAs(UnmanagedType.I1)] bool argReportAddWave, [MarshalAs(UnmanagedType.I1)] bool argForceNewPlotFlag = false, [MarshalAs(UnmanagedType.I1)] bool argNewAxisFlag = false, [MarshalAs(UnmanagedType.I1)] bool argKeepColorFlag = false);
    void RunPostprocessorCommands();

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsMeasSensitivityAvailable();

    /// <summary>
    /// The wave arrives as an [In] interface together with two one-byte flags giving its X and Y
    /// complex state before the change.
    /// </summary>
    void WaveDataTypeUpdated([In][MarshalAs(UnmanagedType.Interface)] ISourceWave argWave, [MarshalAs(UnmanagedType.I1)] bool argXWasComplex, [MarshalAs(UnmanagedType.I1)] bool argYWasComplex);
}
