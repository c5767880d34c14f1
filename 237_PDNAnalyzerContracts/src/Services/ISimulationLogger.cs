/*
 * A contract for sending a simulation log message, tagged with a severity, to the document it
 * concerns.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.Contracts.Services
{
    public interface ISimulationLogger
    {
        void ReportSimulationLog(IPDNADocument document, SimulationLogItemSeverity severity, string message);
    }
}
