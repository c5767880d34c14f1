using System.Threading;
using System.Threading.Tasks;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNA.Simulation.Contracts
{
    /// <summary>
    /// A simulation engine of the PDN analyzer, registered in a document's container and picked
    /// by the id of the simulator the document names.
    /// </summary>
    public interface IPDNASimulator
    {
        string Id { get; }

        string Name { get; }

        string IconKey { get; }

        /// <summary>
        /// Simulates the given networks (all of the document's when none are given) in the
        /// working directory and puts the results into the document.
        /// </summary>
        Task<SimulationResultStatus> RunSimulationAsync(IPDNADocument document, string workingDirectory, CancellationToken cancellationToken, params INetworkDataModel[] networks);

        /// <summary>
        /// Recomputes the document's results of the given networks from what the last run gave.
        /// </summary>
        void ReCalculateSimulationResults(IPDNADocument document, INetworkDataModel[] networks);
    }
}
