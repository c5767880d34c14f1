using System.Diagnostics;

namespace ConstraintsManager.Contracts;

/// <summary>
/// The log of the Constraints Manager: errors are written to the trace listeners of the process.
/// </summary>
public static class Logger
{
    public static void Error(Exception exception)
    {
        Trace.TraceError(exception?.ToString());
    }

    public static void Error(string message)
    {
        Trace.TraceError(message);
    }
}
