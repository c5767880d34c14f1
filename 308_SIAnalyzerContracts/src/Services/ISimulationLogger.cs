using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.Contracts.Services
{
    /// <summary>
    /// Services for the writing simulation log.
    /// </summary>
    public interface ISimulationLogger
    {
        /// <summary>
        /// Writes message to the simulation log.
        /// </summary>
        void ReportSimulationLog(ISIADocument document, SimulationLogItemSeverity severity, string message);
    }
}
