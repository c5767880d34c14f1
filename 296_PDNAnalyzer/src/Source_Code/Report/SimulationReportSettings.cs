/*
 * Holds on/off switches for each kind of report content and the set of nets to report. The
 * constructor and RefreshAfterCalculations both run Reinit. Reinit sets every switch back to true
 * and rebuilds NetworksToReport from the power and ground nets of all the simulator's networks, so
 * a selection made earlier is lost on each refresh.
 */
using PDNA.DataModel;
using System.Collections.Generic;

namespace PDNAnalyzer.Source_Code.Report
{

    public class SimulationReportSettings
    {
        public bool NeedArtworkImagery { get; set; }
        public bool NeedSystemLevelResults { get; set; }
        public bool NeedNetworkResults { get; set; }
        public bool NeedNetworkTopologyImage { get; set; }
        public bool NeedDetailedAnalysisResults { get; set; }
        public bool NeedImageCapturesWCaptions { get; set; }
        public bool NeedSimulationMessages { get; set; }

        public HashSet<NetObject> NetworksToReport { get; set; }

        public SimulationReportSettings(SimulatorManager simulator)
        {
            Reinit(simulator);
        }

        public void RefreshAfterCalculations(SimulatorManager simulator)
        {
            Reinit(simulator);
        }

        private void Reinit(SimulatorManager simulator)
        {
            NeedArtworkImagery = true;
            NeedSystemLevelResults = true;
            NeedNetworkResults = true;
            NeedNetworkTopologyImage = true;
            NeedDetailedAnalysisResults = true;
            NeedImageCapturesWCaptions = true;
            NeedSimulationMessages = true;

            // A new set replaces the old one. The HashSet keeps a single entry when several
            // networks list the same net object.
            NetworksToReport = new HashSet<NetObject>();
            foreach (var network in simulator.Networks)
            {
                var networkNets = new List<NetObject>();
                networkNets.AddRange(network.PowerNets);
                networkNets.AddRange(network.GroundNets);
                foreach (var netObj in networkNets)
                {
                    NetworksToReport.Add(netObj);
                }
            }
        }
    }
}
