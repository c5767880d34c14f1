namespace PDNAnalyzer.Source_Code.Report.ReportDataUnits
{
    using PDNAnalyzer.Source_Code.Report;
    using PDNAnalyzer.Source_Code.Report.Parts;
    using PDNAnalyzer.WPF.ViewModel.ResultTables;
    using System.Collections.Generic;

    /// <summary>
    /// PassFail Data Unit for simulation report part 'System-Level Power Network Results'.
    /// </summary>
    public static class DataUnitReportSystemLevelPowerNetworkResultsPassFails
    {
        /// <summary>
        /// Gets an overall result of pass/fail of all networks in the project.
        /// </summary>
        /// <param name="simulator">The simulator controller.</param>
        /// <returns>
        /// The value of pass fail (true if all networks in the project satisfy pass and fail settings criteria).
        /// </returns>
        public static bool GetOverallResult(SimulatorManager simulator)
        {
            // Returns false at the first network that fails its criteria, so a project with no
            // networks counts as passing.
            foreach (var net in simulator.Networks)
            {
                var netResult = simulator.SimulateResult.GetNetworkResult(net);
                if (!netResult.IsPassCritieria())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds a pass/fail result string for each network in the project.
        /// </summary>
        /// <param name="simulator">The simulator.</param>
        /// <param name="networksToInclude">Selected networks.</param>
        /// <param name="toAddLine">The line-adding method.</param>
        public static void AddPassFailResultsForAllNetworks(
            SimulatorManager simulator,
            List<PDNA.DataModel.NetworkModel> networksToInclude,
            System.Action<string, string> toAddLine)
        {
            // Iterates the simulator's network order rather than the selection list, so lines come
            // out in project order and a network listed twice in the selection still appears once.
            foreach (var net in simulator.Networks)
            {
                if (networksToInclude.Contains(net))
                {
                    var isPass = simulator.SimulateResult.GetNetworkResult(net).IsPassCritieria();
                    var passFailText = SimulationReportPartBase.GetCommonPassFailText(isPass);
                    // The PASS/FAIL text becomes a link to that network's entry in the network
                    // details section.
                    var passFailLink = HyperlinksHelper.WrapAsLinkToNetwork(
                        HyperlinksHelper.ReportPart.NetworkDetails_Network, passFailText, net);
                    toAddLine.Invoke(net.Name, passFailLink);
                }
            }
        }
    }
}
