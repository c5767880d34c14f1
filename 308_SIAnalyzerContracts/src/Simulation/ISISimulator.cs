using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;

namespace SIAnalyzer.Contracts.Simulation;

/// <summary>
/// Represents the engine for simulation of signal integrity.
/// </summary>
public interface ISISimulator
{
    /// <summary>
    /// Runs simulation.
    /// </summary>
    Task<IEnumerable<ISimulationResult>> RunSimulationAsync(ISIADocument document, 
                                                            string workingDirectory,
                                                            CancellationToken cancellationToken,
                                                            string odbDir,
                                                            string networkListPath,
                                                            int numberOfNetsInOdb,
                                                            string logPath);
}
