using System;

namespace SIAnalyzer.Contracts.Exceptions;

/// <summary>
/// A failed simulation run, with the path of the solver's log.
/// </summary>
public class SimulationException : Exception
{
    public SimulationException(string message, string logPath) : base(message)
    {
        LogPath = logPath;
    }

    public string LogPath { get; }
}
