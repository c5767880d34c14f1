/*
 * Reports whether the simulation result for the given network meets its pass criteria.
 */
using PDNA.DataModel;

namespace PDNAnalyzer.Source_Code.Report.ReportDataUnits
{
    public static class DataUnitReportNetworkDetailsPassFails
    {
        public static bool GetOverallResult(SimulatorManager simulator, NetworkModel network)
        {
            return simulator.SimulateResult.GetNetworkResult(network).IsPassCritieria();
        }
    }
}
