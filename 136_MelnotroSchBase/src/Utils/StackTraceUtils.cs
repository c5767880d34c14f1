/*
 * Returns the caller's stack trace, skipping this frame, on one line.
 */
using System.Diagnostics;

namespace Melnotro.Sch.Base.Utils;

public static class StackTraceUtils
{
    public static string GetSingleLineStackTrace()
    {
        return new StackTrace(1, true).ToString().Replace(Environment.NewLine, " <- ");
    }
}
