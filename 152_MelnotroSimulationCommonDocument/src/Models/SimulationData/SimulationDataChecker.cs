using Melnotro.Simulation.Common.DocumentViews.Repositories;

namespace Melnotro.Simulation.Common.DocumentViews.Models.SimulationData
{
    /// <summary>
    /// Determines whether any circuit parameters, related to the simulation, are changed.
    /// </summary>
    public class SimulationDataChecker
    {
        private readonly IRepository repository;
        
        private SimulationData lastSimulationData;
        private ProbeData lastProbeData;

        /// <summary>
        /// Initializes a new instance of the <see cref="SimulationDataChecker"/> class.
        /// </summary>
        /// <param name="repository">Provides access to the repository.</param>
        public SimulationDataChecker(IRepository repository)
        {
            this.repository = repository;
        }

        /// <summary>
        /// Determines whether the circuit parameters, related to the simulation, are changed.
        /// </summary>
        /// <returns>True if circuit parameters are changed; otherwise, false.</returns>
        public bool IsSimulationDataChanged()
        {
            // With no source document nothing is reported as changed and the stored snapshot is
            // kept.
            var document = repository?.GetSourceDocument();
            if (document == null)
            {
                return false;
            }
            
            var simulationData = new SimulationData(document);
            // The new snapshot replaces the old one even when unchanged, so a second call without
            // edits returns false.
            var isSimulationDataChanged = !simulationData.Equals(lastSimulationData);
            lastSimulationData = simulationData;
            
            return isSimulationDataChanged;
        }

        /// <summary>
        /// Determines whether the probes are changed.
        /// </summary>
        /// <returns>True if probes are changed; otherwise, false.</returns>
        public bool IsProbeDataChanged()
        {
            var document = repository?.GetSourceDocument();
            if (document == null)
            {
                return false;
            }
            
            var probeData = new ProbeData(document);
            // Same pattern as simulation data: the first call always reports a change.
            var isProbeDataChanged = !probeData.Equals(lastProbeData);
            lastProbeData = probeData;
            
            return isProbeDataChanged;
        }
        
        /// <summary>
        /// Returns an instance of the current simulation data.
        /// </summary>
        /// <returns>The simulation data.</returns>
        public SimulationData GetSimulationData()
        {
            return lastSimulationData;
        }
        
        /// <summary>
        /// Returns an instance of the current probe data.
        /// </summary>
        /// <returns>The probe data.</returns>
        public ProbeData GetProbeData()
        {
            return lastProbeData;
        }

        /// <summary>
        /// Updates the simulation data from the repository.
        /// </summary>
        public void UpdateSimulationData()
        {
            var document = repository?.GetSourceDocument();
            if (document == null)
            {
                return;
            }
            
            // Takes a baseline without reporting, so the next IsSimulationDataChanged compares
            // against this state.
            lastSimulationData = new SimulationData(document);
        }

        /// <summary>
        /// Updates the simulation data with the specified one.
        /// </summary>
        /// <param name="simulationData">The simulation data.</param>
        public void UpdateSimulationData(SimulationData simulationData)
        {
            // Accepts null, which makes the next check report a change.
            lastSimulationData = simulationData;
        }
    }
}
