using System.Diagnostics;

namespace Melnotro.Performance;

/// <summary>
/// Log of the performance monitor and the stack walker: writes to the trace listeners of the process.
/// </summary>
public static class Logger
{
    public static void Error(Exception exception)
    {
        Trace.TraceError(exception.ToString());
    }

    public static void Error(string message)
    {
        Trace.TraceError(message);
    }

    public static void Warning(string message)
    {
        Trace.TraceWarning(message);
    }

    public static void Debug(string message)
    {
        Trace.WriteLine(message, "Debug");
    }
}
