/*
 * Formats a network's simulated power consumption in engineering notation, passing 3 as the
 * precision argument of DoubleToEngineerString.
 */
using PDNA.Common;
using PDNA.DataModel;

namespace PDNAnalyzer.Source_Code.Report.ReportDataUnits
{
    public static class DataUnitReportNetworkDetailsPowerConsumption
    {
        public static string GetPower(SimulatorManager simulator, NetworkModel network)
        {
            double power = simulator.SimulateResult.GetNetworkResult(network).PowerConsumption;
            return StringUtils.DoubleToEngineerString(power, 3);
        }
    }
}
