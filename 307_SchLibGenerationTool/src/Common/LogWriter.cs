using System.Diagnostics;

namespace SchLibGenerationTool.Common
{
    /// <summary>The wizard's log: errors it goes on after are written to the trace.</summary>
    public static class LogWriter
    {
        public static void Error(Exception exception) => Trace.TraceError("SchLibGenerationTool: " + exception);
    }
}
