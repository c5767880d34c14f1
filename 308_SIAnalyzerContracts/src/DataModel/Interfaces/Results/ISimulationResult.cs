using System;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// The simulation engine's result for a net (or both nets of a differential pair).
/// </summary>
public interface ISimulationResult
{
    Guid Id { get; }

    string NetName { get; }

    string NetName2 { get; }
}
