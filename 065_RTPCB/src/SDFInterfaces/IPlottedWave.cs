/*
 * Declares the COM contract for a wave that is drawn on a chart. It first restates the primitive
 * and wave members it inherits, then adds its own state: plotting state, running extents, reserved
 * slots, and functions for sources, data points, measurements and engine expressions. The
 * interface is IUnknown-based, so every call binds by slot position rather than by name. The
 * declaration order must therefore match the native object's layout exactly, and adding, removing
 * or reordering any line shifts every member after it. Strings cross as BSTR, booleans as one-byte
 * values and object references as COM interfaces.
 */
using BasicTypes;
using rt_basic;
using Rt_SimView;
using RT_VCLCallerInterface;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TScaleMode = BasicTypes.TScaleMode;
using TSimViewChartType = Rt_SimView.TSimViewChartType;

namespace SDFInterfaces
{
    /// <summary>
    /// InterfaceIsIUnknown means no IDispatch slots come before these members, so the first
    /// declared method follows the three IUnknown slots. The Guid is the identity that
    /// QueryInterface matches.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("39D93D09-20A0-4717-B6C9-E506ABFFD5E0")]
    public interface IPlottedWave : IWave
    {
        /// <summary>
        /// Members marked new restate the inherited interfaces in their own order. COM interop
        /// builds this interface's vtable only from methods declared on it, so dropping these lines
        /// would move every later member onto a base slot. The first four match IPrimitive exactly.
        /// </summary>
        new nint GetProperty_IObjectHandle(); // read only
        new TViewablePrimitiveId GetProperty_ViewablePrimitiveId(); // read only
        new void SetProperty_BoundingRect(TRect argValue);
        new TRect GetProperty_BoundingRect();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IChart GetProperty_ParentChart();
        new void SetProperty_ParentChart([MarshalAs(UnmanagedType.Interface)] IChart argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_Name();
        new void SetProperty_Name([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_YUnits();
        new void SetProperty_YUnits([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_XUnits();
        new void SetProperty_XUnits([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_Hint();
        new void SetProperty_Hint([MarshalAs(UnmanagedType.BStr)] string argValue);
        new TDataType GetProperty_DataType();
        new void SetProperty_DataType(TDataType argValue);
        new TDataType GetProperty_XDataType();
        new void SetProperty_XDataType(TDataType argValue);
        new int GetProperty_PointCount();
        /// <summary>
        /// This placeholder keeps its slot occupied so the members after it stay at their
        /// positions. It is declared with no parameters, so it is not a usable way to call what
        /// sits in that slot.
        /// </summary>
        new void DoNotUse_GetProperty_Point_15();
        /// <summary>
        /// These per-point accessors take a point index and return float, while AddPoint and
        /// InsertPoint take double, so values read back here come at single precision.
        /// </summary>
        new float GetProperty_XReal(int argIndex);
        new float GetProperty_XImag(int argIndex);
        new float GetProperty_XPlot(int argIndex);
        new float GetProperty_YReal(int argIndex);
        new float GetProperty_YImag(int argIndex);
        new float GetProperty_YPlot(int argIndex);
        new void SetProperty_XReal(int argIndex, float argValue);
        new void SetProperty_XImag(int argIndex, float argValue);
        new void SetProperty_YReal(int argIndex, float argValue);
        new void SetProperty_YImag(int argIndex, float argValue);
        /// <summary>
        /// Both lookups take and return double, unlike the float per-point accessors above.
        /// </summary>
        new double GetProperty_YValue(double argXValue);
        new double GetProperty_XValue(double argYValue);
        /// <summary>
        /// MarshalAs I1 makes the boolean a single byte across the boundary instead of the
        /// four-byte default, to match the native return type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_XComplex();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_YComplex();
        /// <summary>
        /// Each point is passed as four doubles: the real and imaginary parts of X, then of Y.
        /// InsertPoint takes the same four values with the target index last.
        /// </summary>
        new int AddPoint(double argRealX, double argImagX, double argRealY, double argImagY);
        new void InsertPoint(double argRealX, double argImagX, double argRealY, double argImagY, int argIndex);
        new void ClearPoints();
        /// <summary>
        /// The two overloads each occupy their own slot in declaration order. The outputs are ref,
        /// so the caller passes initialised variables that the call can overwrite. The second
        /// overload also takes an X scale mode and a log base.
        /// </summary>
        new void GetState_MinMax(ref double argMinX, ref double argMaxX, ref double argMinY, ref double argMaxY);
        new void GetState_MinMax(ref double argMinX, ref double argMaxX, ref double argMinY, ref double argMaxY, TScaleMode argnXScaleMode, int argLogScaleBase);
        /// <summary>
        /// These analysis calls take a TCoord range, argMin to argMax, and return a one-byte
        /// boolean alongside their ref outputs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetRiseFallTime(TCoord argMin, TCoord argMax, ref double argRiseTime, ref double argFallTime);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetMinimum(TCoord argMin, TCoord argMax, ref TCoord argResult);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetMaximum(TCoord argMin, TCoord argMax, ref TCoord argResult);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetLineValues(TCoord argMin, TCoord argMax, ref double argBaseVal, ref double argTopVal);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetTopLine(TCoord argMin, TCoord argMax, ref double argResult);
        /// <summary>
        /// GetNextPeak and GetNextTrough start from a data-point index and take a direction as an
        /// int, writing the found coordinate into argResult.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetNextPeak(int argCurrentDataPoint, int argDirection, ref TCoord argResult);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetNextTrough(int argCurrentDataPoint, int argDirection, ref TCoord argResult);
        new void SetDataIndeces([MarshalAs(UnmanagedType.I1)] bool argnXComplexFlag, [MarshalAs(UnmanagedType.I1)] bool argYComplexFlag);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_Suffix();
        new void SetProperty_Suffix([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// Scale mode and log base come back through ref parameters, one pair per axis.
        /// </summary>
        new void GetXScaleMode(ref TScaleMode argXScaleMode, ref int argXLogScaleBase);
        new void GetYScaleMode(ref TScaleMode argYScaleMode, ref int argYLogScaleBase);
        new double GetXPlotPoint(int argIndex, TSimViewChartType argChartType, TScaleMode argXScaleMode, int argXLogScaleBase);
        new double GetYPlotPoint(int argIndex, TSimViewChartType argChartType, TScaleMode argYScaleMode, int argYLogScaleBase);
        /// <summary>
        /// This combines GetXPlotPoint and GetYPlotPoint into one call, taking both axes' scale
        /// modes and returning both plotted values through ref.
        /// </summary>
        new void GetPlotPoint(int argIndex, TSimViewChartType argChartType, TScaleMode argXScaleMode, int argXLogScaleBase, TScaleMode argYScaleMode, int argYLogScaleBase, ref double argXPlot, ref double argYPlot);
        new void DoNotUse_GetDataList_50();
        new void DoNotUse_GetDataIndeces_51();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_EquationString();
        new void SetProperty_EquationString([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_XEquationString();
        new void SetProperty_XEquationString([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// Colour crosses as an unsigned 32-bit value.
        /// </summary>
        new uint GetProperty_Color();
        new void SetProperty_Color(uint argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Filtered();
        new void SetProperty_Filtered([MarshalAs(UnmanagedType.I1)] bool argValue);

        #region Properties
        /// <summary>
        /// Members from here on are this interface's own. They carry no new modifier and sit after
        /// the whole inherited sequence, so new members can only be appended after the last one
        /// below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IWaveLabel GetProperty_WaveLabel(); // read only
        /// <summary>
        /// Last plotted X and Y are held as ints, each with its own getter and setter slot.
        /// </summary>
        int GetProperty_PrimaryLastPlottedX();
        void SetProperty_PrimaryLastPlottedX(int argValue);
        int GetProperty_PrimaryLastPlottedY();
        void SetProperty_PrimaryLastPlottedY(int argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_MultiTrace();
        void SetProperty_MultiTrace([MarshalAs(UnmanagedType.I1)] bool argValue);
        int GetProperty_LastUpdateIndex();
        void SetProperty_LastUpdateIndex(int argValue);
        double GetProperty_LastUpdateTime();
        void SetProperty_LastUpdateTime(double argValue);
        /// <summary>
        /// Running minimum and maximum for Y and then X are stored as doubles. Each setter follows
        /// its getter.
        /// </summary>
        double GetProperty_RunningYMin();
        void SetProperty_RunningYMin(double argValue);
        double GetProperty_RunningYMax();
        void SetProperty_RunningYMax(double argValue);
        double GetProperty_RunningXMin();
        void SetProperty_RunningXMin(double argValue);
        double GetProperty_RunningXMax();
        void SetProperty_RunningXMax(double argValue);
        #endregion

        /// <summary>
        /// These eight reserved slots hold positions between the properties and the functions, so
        /// the functions that follow keep their offsets.
        /// </summary>
        void DoNotUse_Reserved_19();
        void DoNotUse_Reserved_20();
        void DoNotUse_Reserved_21();
        void DoNotUse_Reserved_22();
        void DoNotUse_Reserved_23();
        void DoNotUse_Reserved_24();
        void DoNotUse_Reserved_25();
        void DoNotUse_Reserved_26();

        // Functions
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlottedWave Replicate();
        void CreateWaveFromRef();
        void DoNotUse_CreateWaveFromRef_29();
        void CreateSourceList([MarshalAs(UnmanagedType.Interface)] ISourceWaveList argSourceList);
        void SourceChange([MarshalAs(UnmanagedType.BStr)] string argOldName, [MarshalAs(UnmanagedType.BStr)] string argNewName);
        void DoNotUse_AddDataPoint_32();
        /// <summary>
        /// Both data-point adders take one X value and an array of doubles. The two differ only in
        /// name, so the choice between real and complex input is made by which slot is called.
        /// </summary>
        void AddDataPointDouble(double argX, double[] argValues);
        void AddDataPointComplex(double argX, double[] argValues);
        double GetNextXVal(double argnXVal, int argDirection);
        int GetNextPoint(double argnXVal, int argDirection);
        void FormatWave();
        void BackupColor();
        void RestoreColor();
        /// <summary>
        /// Expressions cross as raw native-sized handles. ExtractXExpression and ExtractYExpression
        /// return the same kind of handle that SetEngineExpression takes.
        /// </summary>
        void SetEngineExpression(nint argExpression, nint argXExpression);
        nint ExtractXExpression();
        nint ExtractYExpression();
        /// <summary>
        /// Measurements form an indexed list: a count, an indexed getter, append, insert at an
        /// index, remove by index, and enable by index. The index is an int throughout.
        /// </summary>
        int GetProperty_TotalMeasurements();
        [return: MarshalAs(UnmanagedType.Interface)]
        IMeasurement GetProperty_Measurement(int argN);
        void AddMeasurement([MarshalAs(UnmanagedType.Interface)] IMeasurement argMeasurement);
        void InsertMeasurement(int argIndex, [MarshalAs(UnmanagedType.Interface)] IMeasurement argMeasurement);
        void RemoveMeasurement(int argIndex);
        /// <summary>
        /// This takes a measurement object together with a pass number to start from.
        /// </summary>
        void CalcMeasurementForWave([MarshalAs(UnmanagedType.Interface)] IMeasurement argMeasurement, int argStartFromPassNum);
        void FinishAllMeasurements();
        void EnableMeasurement(int argIndex, [MarshalAs(UnmanagedType.I1)] bool argEnable);
        /// <summary>
        /// The count returned here pairs with the indexed lookup below, which takes an int index
        /// and returns an int.
        /// </summary>
        int GetDependentOnSourceWavesTotal();
        int GetDependentOnSouceWaveNum(int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDigital();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsParsed();
        /// <summary>
        /// Returns a BSTR name for the given int index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCrossProbeName(int argIndex);
    }
}
