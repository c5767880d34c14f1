/*
 * Command kinds stored as a byte and numbered by position from 0 (eAbortSimulation) to 51
 * (eExportStandardWaveFile). Only the first member has an explicit value, so inserting or
 * reordering a member renumbers every member after it. TCommandTypeConsts names the lowest and
 * highest members, so a member added after eExportStandardWaveFile also needs Last moved to it.
 */
namespace BasicTypes
{
    public enum TCommandType : byte
    {
        /// <summary>
        /// Zero is also the value of any TCommandType field that is never assigned.
        /// </summary>
        eAbortSimulation = 0,
        eAddPlot,
        eAddWaveToPlot,
        eAddYAxis,
        eChartSettings,
        eClear,
        eCreateFFTChart,
        eCopy,
        eCopyToClip,
        eCopyToClipAsText,
        eCrossProbeChoose,
        eCrossProbeNotify,
        eCursorA,
        eCursorB,
        eCut,
        eDelete,
        eDeleteChart,
        eDuplicateChart,
        eEditWaveform,
        eExportChart,
        eExportPlot,
        eExportWaveform,
        eFitWaveforms,
        eFormatWave,
        eImportWaveforms,
        eInsertPlot,
        eModifyWaveColors,
        eMoveWaveCursor,
        eNewChart,
        ePaste,
        ePlotSettings,
        ePrintDocument,
        eRecallWaveform,
        eRemoveWave,
        eRemovePlot,
        eRemoveYAxis,
        eClearFilter,
        eScroll,
        eSetCurrentAnalysis,
        eSetupDocumentOptions,
        eSetupPrinter,
        eSetupScaling,
        eSourceData,
        eStoreWaveform,
        eYAxisSettings,
        eZoom,
        eXAxisSettings,
        eCreateSmokeChart,
        eTransientResults,
        eSetSimulationResults,
        ePlotPage2Selected,
        eExportStandardWaveFile
    }
    
    public static class TCommandTypeConsts
    {
        public const TCommandType First = TCommandType.eAbortSimulation;
        public const TCommandType Last = TCommandType.eExportStandardWaveFile;
    }
}
