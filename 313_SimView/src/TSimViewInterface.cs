/*
 * Callback is the managed side of SDFInterfaces.ISimViewCallback. Each method either creates a
 * managed object (server module, painter, source wave, measurement or postprocessor command) or
 * passes the call to a static helper for graphic editing, wave files or table printing. Four
 * command factories copy a native parameter block from the given pointer with
 * Marshal.PtrToStructure before building the command, so each pointer must address data with the
 * matching layout. The table methods look up the draw handler by the chart's viewable id and act
 * only when that handler is a TDrawExternalTableChart. CutContainer holds one shared
 * TCutContainer.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SimView;

public class Callback : SDFInterfaces.ISimViewCallback
{
    public RT_ClientServerInterface.IServerModule CreateServerModule()
    {
        return new TSimViewServerModule();
    }

    public int GetMainWindowHandle()
    {
        // Returns this process's main window handle cast to int. Process.MainWindowHandle is zero
        // when the process has no main window, so 0 is returned in that case.
        return (int)Process.GetCurrentProcess().MainWindowHandle;
    }

    public SDFInterfaces.IGraphicallyEditPrimitive GetGraphicallyEditPrimitive(
      BasicTypes.TViewablePrimitiveId argPrimitiveId)
    {
        // The integer value of the viewable id is used directly as the array index.
        return GraphicallyEdit.GvEditPrimitives[(int)argPrimitiveId];
    }

    public void DoChangePrimitiveGraphically(
      SDFInterfaces.ISDFGraphicalView argView,
      rt_basic.TShiftState argShiftState)
    {
        GraphicalPrimitiveEditorFunctions.DoChangePrimitiveGraphically(argView, argShiftState);
    }

    public SDFInterfaces.IPainter CreatePainter()
    {
        return new TPainter();
    }

    public SDFInterfaces.ISourceWave CreateSourceWave(
      SDFInterfaces.IChart argChart,
      string argName,
      bool argnXComplexFlag,
      bool argYComplexFlag)
    {
        return new TSourceWave(argChart, argName, argnXComplexFlag, argYComplexFlag);
    }
    public SDFInterfaces.IMeasurement CreateMeasurement(int argParamsNum)
    {
        return new TMeasurement(argParamsNum);
    }
    public SDFInterfaces.IPostprocessorCommand CreateMeasHistCommand(IntPtr argCommandPtr)
    {
        // The parameters are copied out of unmanaged memory at this point, and the command is
        // built from that copy.
        return new TMeasHistCommand(Marshal.PtrToStructure<TMeasHistCommandParam>(argCommandPtr));
    }

    public SDFInterfaces.IPostprocessorCommand CreateMeasPlotCommand(IntPtr argCommandPtr)
    {
        return new TMeasPlotCommand(Marshal.PtrToStructure<TMeasPlotCommandParam>(argCommandPtr));
    }
    public SDFInterfaces.IPostprocessorCommand CreateMeasTableCommand(SDFInterfaces.IChart argSource)
    {
        return new TMeasTableCommand(argSource);
    }
    public SDFInterfaces.IPostprocessorCommand CreateMeasSensCommand(IntPtr argCommandPtr)
    {
        return new TMeasSensCommand(Marshal.PtrToStructure<TMeasSensCommandParam>(argCommandPtr));
    }
    public SDFInterfaces.IPostprocessorCommand CreateSmokeCommand(
      IntPtr argCommandPtr,
      SDFInterfaces.IChart argSource)
    {
        // Smoke uses the TStressCommandParam layout and also takes the source chart.
        return new TSmokeCommand(Marshal.PtrToStructure<TStressCommandParam>(argCommandPtr), argSource);
    }

    public void StoreWave(
      string argFileName,
      SDFInterfaces.IChartCollection argChartCollection,
      SDFInterfaces.IWave argWave)
    {
        FileIOFunctions.StoreWave(argFileName, argChartCollection, argWave);
    }
    public bool RecallWave(
      string argFileName,
      SDFInterfaces.IChartCollection argChartCollection,
      bool argComplexY)
    {
        return FileIOFunctions.RecallWave(argFileName, argChartCollection, argComplexY);
    }

    /// <summary>
    /// If the draw entry for the chart's viewable id is not a TDrawExternalTableChart, the as-cast
    /// gives null and nothing is drawn. No error is reported in that case.
    /// </summary>
    public void DrawTableToPrinterDC(
      SDFInterfaces.IChart argChart,
      IntPtr argDC,
      int argWidth,
      int argHeight,
      int argDpiX,
      int argDpiY,
      int argPageNum,
      bool argMonochromeMode)
    {
        (Draw.GvDrawPrimitives[(int)argChart.GetProperty_ViewablePrimitiveId()] as TDrawExternalTableChart)?.DrawTableToPrinterDC(argChart, argDC, argWidth, argHeight, argDpiX, argDpiY, argPageNum, argMonochromeMode);
    }

    public int GetTablePageCount(
      SDFInterfaces.IChart argChart,
      int argWidth,
      int argHeight,
      int argDpiX,
      int argDpiY)
    {
        // Uses the same lookup as DrawTableToPrinterDC. Any entry that is not a table chart yields
        // 0 pages instead of a call.
        return Draw.GvDrawPrimitives[(int)argChart.GetProperty_ViewablePrimitiveId()] is not TDrawExternalTableChart ? 0 : ((TDrawExternalTableChart)Draw.GvDrawPrimitives[(int)argChart.GetProperty_ViewablePrimitiveId()]).GetTablePageCount(argChart, argWidth, argHeight, argDpiX, argDpiY);
    }
}

public static class CutContainer
{
    /// <summary>
    /// Created once on first access to CutContainer and shared by all callers. The property has no
    /// setter.
    /// </summary>
    public static TCutContainer GvCutContainer { get; } = new();
}
