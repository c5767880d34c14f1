/*
 * Collects tab-separated timing lines between matching BeginLog and EndLog calls and writes them
 * as one info entry when the outermost EndLog runs. Nested BeginLog calls only raise a depth
 * counter, so inner scopes add their lines to the same report.
 */
using System;
using System.Diagnostics;
using System.Text;
using Melnotro.Sch.Base.Utils;
using NLog;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Utils;

public class TimeLogger : ITimeLogger
{
    private readonly Stopwatch stopwatch = new Stopwatch();
    private readonly StringBuilder builder = new StringBuilder();
    private TimeSpan totalTimeSpan;
    private int inLog;
    
    public void BeginLog()
    {
        if (++inLog == 1)
        {
            Clear();
            stopwatch.Restart();
        }
    }

    private void Clear()
    {
        builder.Clear();
        totalTimeSpan = TimeSpan.Zero;
    }

    public void LogTime(string argMsg)
    {
        if (inLog == 0)
        {
            return;
        }
        stopwatch.Stop();
        if (builder.Length != 0)
        {
            builder.Append("\r\n");
        }
        // Each line holds the total time before this step, rounded by RoundStd, then the time
        // since the last mark, then the message. For example, marks 5 ms and then 3 ms apart give
        // "0 ms 5 ms a" followed by "5 ms 3 ms b".
        builder.Append(totalTimeSpan.TotalMilliseconds.RoundStd());
        builder.Append(" ms\t");
        builder.Append(stopwatch.ElapsedMilliseconds);
        builder.Append(" ms\t");
        builder.Append(argMsg);
        totalTimeSpan += stopwatch.Elapsed;
        stopwatch.Restart();
    }

    public void EndLog()
    {
        // An unmatched EndLog at depth zero is ignored; only the call that brings the depth back
        // to zero writes and clears the report.
        if (inLog == 0 || --inLog > 0)
        {
            return;
        }
        if (builder.Length != 0)
        {
            Logger.Info($"Time logged:\r\n{builder.ToString()}");
        }
        stopwatch.Stop();
        Clear();
    }

    protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();
}
