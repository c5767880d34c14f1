/*
 * Immutable log entry that names a document, a severity and a message.
 */
using System;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.DataModel;

internal class SimulationLogItem : ISimulationLogItem
{
    public SimulationLogItem(string document, SimulationLogItemSeverity severity, string message)
    {
        Document = document;
        Severity = severity;
        Message = message;
        // Time is read once, at construction, from the local clock with its offset, so it marks
        // when the entry was created.
        Time = DateTimeOffset.Now;
    }

    /// <inheritdoc/>
    public string Document { get; }

    /// <inheritdoc />
    public SimulationLogItemSeverity Severity { get; }

    /// <inheritdoc />
    public string Message { get; }

    /// <inheritdoc />
    public DateTimeOffset Time { get; }
}
