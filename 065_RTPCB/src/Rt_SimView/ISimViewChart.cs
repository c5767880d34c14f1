/*
 * Declares the COM-visible chart surface: waves are created on a chart and fed points, then shown
 * on plots and formatted, while chart-wide settings are read and written through GetProperty_ and
 * SetProperty_ methods. Because the interface is IUnknown-based, callers bind to members by vtable
 * slot in declaration order, so inserting, removing or reordering members, including the three
 * SV_NewWaveform overloads, changes the slots that native callers use. Strings cross as BSTRs, and
 * the annotated booleans cross as single bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_SimView
{
    [Guid("422D32CF-1EA7-4160-8D8A-AE6D0A80BF0C")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimViewChart
    {
        void SV_UpdateChart();
        /// <summary>
        /// Only the X axis takes a range and a grid type, while SV_FormatYAxis instead finds its
        /// target by wave name.
        /// </summary>
        void SV_FormatXAxis([MarshalAs(UnmanagedType.BStr)] string argXLabel, [MarshalAs(UnmanagedType.BStr)] string argXUnitString, TSimViewGridType argGridType, double argMinX, double argMaxX);
        void SV_FormatYAxis([MarshalAs(UnmanagedType.BStr)] string argFindPlotWaveName, [MarshalAs(UnmanagedType.BStr)] string argYLabel);
        /// <summary>
        /// Each overload takes its own vtable slot and keeps the same leading arguments in the same
        /// order. The second form adds argIndependentFlag and argSuffix, and the third also adds
        /// argVariableType.
        /// </summary>
        Int32 SV_NewWaveform([MarshalAs(UnmanagedType.BStr)] string argWaveName, [MarshalAs(UnmanagedType.BStr)] string argFindPlotWaveName, [MarshalAs(UnmanagedType.I1)] bool argHiddenFlag, [MarshalAs(UnmanagedType.I1)] bool argnXComplexFlag, [MarshalAs(UnmanagedType.I1)] bool argYComplexFlag, [MarshalAs(UnmanagedType.BStr)] string argYUnitStr);
        Int32 SV_NewWaveform([MarshalAs(UnmanagedType.BStr)] string argWaveName, [MarshalAs(UnmanagedType.BStr)] string argFindPlotWaveName, [MarshalAs(UnmanagedType.I1)] bool argHiddenFlag, [MarshalAs(UnmanagedType.I1)] bool argIndependentFlag, [MarshalAs(UnmanagedType.I1)] bool argnXComplexFlag, [MarshalAs(UnmanagedType.I1)] bool argYComplexFlag, [MarshalAs(UnmanagedType.BStr)] string argYUnitStr, [MarshalAs(UnmanagedType.BStr)] string argSuffix);
        Int32 SV_NewWaveform([In, MarshalAs(UnmanagedType.BStr)] string argWaveName, [In, MarshalAs(UnmanagedType.BStr)] string argFindPlotWaveName, [MarshalAs(UnmanagedType.I1)] bool argHiddenFlag, [MarshalAs(UnmanagedType.I1)] bool argIndependentFlag, [MarshalAs(UnmanagedType.I1)] bool argnXComplexFlag, [MarshalAs(UnmanagedType.I1)] bool argYComplexFlag, [In, MarshalAs(UnmanagedType.BStr)] string argYUnitStr, [In, MarshalAs(UnmanagedType.BStr)] string argSuffix, int argVariableType);
        /// <summary>
        /// TDataType is byte-backed, so argDataType crosses as one byte, as does the I1-marshalled
        /// argNewAxis.
        /// </summary>
        Int32 SV_AddEquationWave([MarshalAs(UnmanagedType.BStr)] string argEquation, [MarshalAs(UnmanagedType.BStr)] string argWaveName, [MarshalAs(UnmanagedType.BStr)] string argFindPlotWaveName, TDataType argDataType, [MarshalAs(UnmanagedType.I1)] bool argNewAxis);
        Int32 SV_NewPoleZeroRoot([MarshalAs(UnmanagedType.BStr)] string argWaveName, [MarshalAs(UnmanagedType.BStr)] string argFindPlotName, double argReal, double argImag, TSimViewPZType argPZType, [MarshalAs(UnmanagedType.BStr)] string argUnitStr);
        /// <summary>
        /// Unlike the name-based calls around it, this call sends a point to a wave chosen by
        /// integer index, with X and Y each split into real and imaginary parts.
        /// </summary>
        void SV_NewDataPoint(int argWaveIndex, double argRealX, double argImagX, double argRealY, double argImagY);
        [return: MarshalAs(UnmanagedType.Interface)]
#pragma warning disable CA1720 // Identifier contains type name
        ISimViewPlot SV_GetPlotByWaveName([MarshalAs(UnmanagedType.BStr)] string argWaveName);
#pragma warning restore CA1720 // Identifier contains type name
        /// <summary>
        /// argPlotIndex picks the target plot, and GetProperty_PlotCount reports how many plots the
        /// chart holds.
        /// </summary>
        Int32 SV_ShowWaveOnPlot([MarshalAs(UnmanagedType.BStr)] string argWaveName, Int32 argPlotIndex);
        void SV_SetFourierFlag([MarshalAs(UnmanagedType.I1)] bool argFourierFlag);


        // Properties Get
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Title();
        void SetProperty_Title([MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// This count and GetProperty_PlotIntf form the pair used to walk the plots by index.
        /// </summary>
        Int32 GetProperty_PlotCount();

        [return: MarshalAs(UnmanagedType.Interface)]
#pragma warning disable CA1720 // Identifier contains type name
        ISimViewPlot GetProperty_PlotIntf(Int32 argIndex);
#pragma warning restore CA1720 // Identifier contains type name

        TSimViewChartType GetProperty_ChartType();

        Int32 GetProperty_VisiblePlots();
        void SetProperty_VisiblePlots(Int32 argValue);

        /// <summary>
        /// Source waves can be reached by index, paired with this count, or by name through the two
        /// ByName lookups below.
        /// </summary>
        Int32 GetProperty_SourceWaveCount();

        [return: MarshalAs(UnmanagedType.Interface)]
#pragma warning disable CA1720 // Identifier contains type name
        ISimViewSourceWave GetProperty_SourceWaveIntf(Int32 argIndex);
#pragma warning restore CA1720 // Identifier contains type name

        Int32 GetProperty_SourceWaveIndexByName([MarshalAs(UnmanagedType.BStr)] string argName);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISimViewSourceWave GetProperty_SourceWaveIntfByName([MarshalAs(UnmanagedType.BStr)] string argName);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetProperty_IsYComplex();

        /// <summary>
        /// The automatic X minimum, maximum and division settings are three separate
        /// byte-marshalled flags, each with its own getter and setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_AutoXMin();
        void SetProperty_AutoXMin([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_AutoXMax();
        void SetProperty_AutoXMax([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_AutoXDiv();
        void SetProperty_AutoXDiv([MarshalAs(UnmanagedType.I1)] bool argValue);

        void UpdateAllPlots();

        void FitWaveForms();

        /// <summary>
        /// argCommand crosses as an interface pointer typed only as object, so nothing in this
        /// signature fixes which command type is accepted.
        /// </summary>
        void AddPostprocessorCommand([MarshalAs(UnmanagedType.Interface)] object argCommand);
    }

}
