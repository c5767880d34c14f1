/*
 * Exposes a document's charts to COM as one IUnknown-based interface. It covers document state
 * such as file name, modified and setup flags, and lookup of charts by index, name, id or object
 * reference. It also tracks the active chart and creates, inserts, duplicates, hides, shows, moves
 * and deletes charts. Visible and hidden charts have separate counts and indexed getters. A last
 * group adds measurement histograms, plots, tables, sensitivity and smoke charts, and maps a main
 * chart to each related chart and back.
 */
using System;
using System.Runtime.InteropServices;
using rt_rs;
using BasicTypes;
using Rt_SimView;

namespace SDFInterfaces
{
    /// <summary>
    /// The vtable follows declaration order, so these members must keep this sequence; adding a
    /// member only at the end leaves every earlier slot where it was.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CB5CBFE0-C231-4333-BDB0-8A6252B1A323")]
    public interface IChartCollection : IObjectInterface
    {
        /// <summary>
        /// The native object handle comes back as an untyped pointer, so the marshaller neither
        /// wraps it nor AddRefs it as it would an interface.
        /// </summary>
        IntPtr GetProperty_IObjectHandle();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISDFDocument GetProperty_ServerWindow();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISDFGraphicalView GetProperty_GraphicalView();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISimViewCommands GetProperty_Commands();

        [return: MarshalAs(UnmanagedType.Interface)]
        IViewManager GetProperty_ViewManager();

        /// <summary>
        /// Each bool in this interface is marshalled as a single byte (I1) rather than the
        /// four-byte Win32 BOOL that .NET uses by default, so the native side must read and write
        /// one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_FullyLoaded();
        void SetProperty_FullyLoaded([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_FileName();

        int GetProperty_FilteredWavesBlend();
        void SetProperty_FilteredWavesBlend(int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Modified();
        void SetProperty_Modified([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RestoreSetup();
        void SetProperty_RestoreSetup([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SetupFileWritten();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_SetupFileName();

        /// <summary>
        /// Visible and hidden charts are counted separately, and GetProperty_Chart and
        /// GetProperty_HiddenChart each take an index that belongs with its own count.
        /// </summary>
        int GetProperty_ChartCount();
        int GetProperty_HiddenChartCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IChart GetProperty_Chart(int argIndex);

        [return: MarshalAs(UnmanagedType.Interface)]
        IChart GetProperty_HiddenChart(int argIndex);

        /// <summary>
        /// Index lookups exist by name, by object (ChartIndexByChart) and by id (ChartIndexById);
        /// the ChartByName and ChartById getters further down return the chart itself instead of
        /// its index.
        /// </summary>
        int GetProperty_ChartIndexByName([MarshalAs(UnmanagedType.BStr)] string argName);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ActiveChartName();

        [return: MarshalAs(UnmanagedType.Interface)]
        IChart GetProperty_ActiveChart();
        void SetProperty_ActiveChart([MarshalAs(UnmanagedType.Interface)] IChart argValue);

        /// <summary>
        /// The active chart can be read or set either as an interface reference or as an index, and
        /// SetActiveChartByName sets it by name.
        /// </summary>
        int GetProperty_ActiveChartIndex();
        void SetProperty_ActiveChartIndex(int argValue);

        int GetProperty_TotalPointCount();
        int GetProperty_ChartIndexByChart([MarshalAs(UnmanagedType.Interface)] IChart argChart);
        int GetProperty_ChartIndexById([MarshalAs(UnmanagedType.BStr)] string argId);

        [return: MarshalAs(UnmanagedType.Interface)]
        IChart GetProperty_ChartByName([MarshalAs(UnmanagedType.BStr)] string argName);

        [return: MarshalAs(UnmanagedType.Interface)]
        IChart GetProperty_ChartById([MarshalAs(UnmanagedType.BStr)] string argId);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ChartHidden([MarshalAs(UnmanagedType.Interface)] IChart argChart);

        void Save_ChartSetups();
        void Delete_ChartSetups([MarshalAs(UnmanagedType.BStr)] string argFileName);
        void ClearCharts();

        /// <summary>
        /// Takes two ints, argCharts and argToIndex, and reports the outcome as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MoveChart(int argCharts, int argToIndex);

        void SetActiveChartByName([MarshalAs(UnmanagedType.BStr)] string argName);

        /// <summary>
        /// The four string arguments are BSTRs and argComplexFlag is a one-byte bool; the three
        /// enum arguments travel as their underlying integer values, followed by argChartIndex.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IChart CreateNewChart([MarshalAs(UnmanagedType.BStr)] string argChartName, [MarshalAs(UnmanagedType.BStr)] string argChartTitle, [MarshalAs(UnmanagedType.BStr)] string argnXUnitStr, [MarshalAs(UnmanagedType.BStr)] string argnXAxisLabel, [MarshalAs(UnmanagedType.I1)] bool argComplexFlag, TScaleMode argScaleMode, TSimViewChartType argChartType, TChartView argView, int argChartIndex);

        [return: MarshalAs(UnmanagedType.Interface)]
        IChart ChartFFT_Create([MarshalAs(UnmanagedType.Interface)] IChart argChart);

        /// <summary>
        /// Each point is given as four doubles, the real and imaginary parts of X and of Y, and is
        /// added against both a chart and a source wave.
        /// </summary>
        void AddDataPointToChart([MarshalAs(UnmanagedType.Interface)] IChart argChart, [MarshalAs(UnmanagedType.Interface)] ISourceWave argWave, double argRealX, double argnImaginaryX, double argRealY, double argnImaginaryY);
        /// <summary>
        /// AddChart returns an int, while InsertChart puts a chart at a given index and returns
        /// nothing.
        /// </summary>
        int AddChart([MarshalAs(UnmanagedType.Interface)] IChart argChart);

        [return: MarshalAs(UnmanagedType.Interface)]
        IChart NewChart([MarshalAs(UnmanagedType.BStr)] string argChartName);

        void InsertChart(int argChartIndex, [MarshalAs(UnmanagedType.Interface)] IChart argChart);
        void DeleteChart(int argChartIndex);

        [return: MarshalAs(UnmanagedType.Interface)]
        IChart DuplicateChart(int argChartIndex);

        void HideChart(int argChartIndex);
        void ShowChart(int argChartIndex);
        void UpdateAllCharts();
        void SetProcessForStopSimulator([MarshalAs(UnmanagedType.BStr)] string argProcess);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProcessForStopSimulator();

        /// <summary>
        /// The wave passed to this measurement group is an IPlottedWave, and plot number, axis
        /// number, color and bin count are plain ints.
        /// </summary>
        void AddMeasurementHistogram([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave, int argMeasNum, [MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argUnits, int argPlotNum, int argAxisNum, int argColor, int argBinsCount);
        /// <summary>
        /// argPlotsNum and argAxesNum are passed by reference, so the implementer can write values
        /// for the given main chart back into the caller's variables; [In] marks the chart pointer
        /// as one-way only.
        /// </summary>
        void GetMeasurementHistogramChartInfo([In, MarshalAs(UnmanagedType.Interface)] IChart argMainChart, ref int argPlotsNum, ref int argAxesNum);

        /// <summary>
        /// argParameters and argValues are marshalled as C-style arrays of BSTRs; argParamsNum is a
        /// separate int, and nothing in the marshalling ties it to the array lengths.
        /// </summary>
        void AddMeasurementPlot([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave, int argMeasNum, [MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argUnits, int argPlotNum, int argAxisNum, int argColor, [MarshalAs(UnmanagedType.BStr)] string argXAxisName, int argParamsNum, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.BStr)] string[] argParameters, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.BStr)] string[] argValues);
        void GetMeasurementPlotChartInfo([In, MarshalAs(UnmanagedType.Interface)] IChart argMainChart, ref int argPlotsNum, ref int argAxesNum);

        void AddMeasurementTable();

        void AddMeasurementSensitivity([MarshalAs(UnmanagedType.Interface)] IPlottedWave argWave, int argMeasNum);
        void AddSmokeTable(double argTemperature);

        /// <summary>
        /// Each of these five getters takes a main chart and returns a chart of its kind;
        /// GetMainChart below goes the other way, from a chart to a main chart.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IChart GetMeasurementHistogramChart([In, MarshalAs(UnmanagedType.Interface)] IChart argMainChart);

        [return: MarshalAs(UnmanagedType.Interface)]
        IChart GetMeasurementPlotChart([In, MarshalAs(UnmanagedType.Interface)] IChart argMainChart);

        [return: MarshalAs(UnmanagedType.Interface)]
        IChart GetMeasurementTableChart([In, MarshalAs(UnmanagedType.Interface)] IChart argMainChart);

        [return: MarshalAs(UnmanagedType.Interface)]
        IChart GetSensitivityChart([In, MarshalAs(UnmanagedType.Interface)] IChart argMainChart);

        [return: MarshalAs(UnmanagedType.Interface)]
        IChart GetSmokeChart([In, MarshalAs(UnmanagedType.Interface)] IChart argMainChart);

        [return: MarshalAs(UnmanagedType.Interface)]
        IChart GetMainChart([In, MarshalAs(UnmanagedType.Interface)] IChart argChart);
    }
}
