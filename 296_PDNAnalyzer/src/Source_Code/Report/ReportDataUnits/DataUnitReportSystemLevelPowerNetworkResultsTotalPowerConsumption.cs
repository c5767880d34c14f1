using PDNA.Common;

namespace PDNAnalyzer.Source_Code.Report.ReportDataUnits
{
    /// <summary>
    /// A  class for a power consumption data unit.
    /// </summary>
    public static class DataUnitReportSystemLevelPowerNetworkResultsTotalPowerConsumption
    {
        /// <summary>
        /// Gets the formatted total power consumption.
        /// </summary>
        /// <param name="simulator">The simulator.</param>
        /// <returns>The result of the simulator.</returns>
        public static string GetPower(SimulatorManager simulator)
        {
            // Formats with 3 as the precision argument to the engineering-notation formatter.
            return StringUtils.DoubleToEngineerString(simulator.SimulateResult.TotalPowerConsumption, 3);
        }
    }
}
