using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.Contracts.DataModel
{
    /// <summary>
    /// Represents one record of the simulation log.
    /// </summary>
    public interface ISimulationLogItem
    {
        /// <summary>
        /// Gets the document name.
        /// </summary>
        string Document { get; }

        /// <summary>
        /// Gets the log message severity.
        /// </summary>
        SimulationLogItemSeverity Severity { get; }

        /// <summary>
        /// Gets the message.
        /// </summary>
        string Message { get; }

        /// <summary>
        /// Gets the time of the log message.
        /// </summary>
        DateTimeOffset Time { get; }
    }
}
