/*
 * Enumerates report parts with numeric values. Only the first three members set their values
 * explicitly; the rest count up from ArtworkByLayer = 2, so ArtworkByLayer_Layer is 3,
 * NetworkDetails is 9 and JustLink is 26. Inserting a member shifts every later value, which
 * matters wherever these numbers are stored or compared.
 */
namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums
{
    public enum ReportPart
    {
        Header = 0,
        LayerStack = 1,
        ArtworkByLayer = 2,
        ArtworkByLayer_Layer,
        GlobalSettings,
        SystemLevelPowerNetworkResults,
        SystemLevelPowerNetworkResults_Diagramm,
        SystemLevelPowerNetworkResults_Info,
        SystemLevelPowerNetworkResults_WorstMarginTable,
        NetworkDetails,
        NetworkDetails_Network,
        NetworkDetails_Image,
        NetworkDetails_Info,
        NetworkDetails_WorstMargin,
        NetworkDetails_ListOfViolations,
        NetworkDetails_VoltageSourcePerformanceSummary,
        NetworkDetails_VoltageSourcePinVoltageCurrentDetails,
        NetworkDetails_LoadPerformanceSummary,
        NetworkDetails_LoadPinVoltageCurrentDetails,
        NetworkDetails_SeriesElementPerformanceSummary,
        NetworkDetails_SeriesElementPinVoltageCurrentDetails,
        NetworkDetails_FailedViaSummary,
        NetworkDetails_ExcessiveNonViaCurrentDensity,
        NetworkDetails_ComponentDefinitionSummary,
        VoltageCurrentProbes,
        SystemSimulationMessages,
        JustLink
    }
}
