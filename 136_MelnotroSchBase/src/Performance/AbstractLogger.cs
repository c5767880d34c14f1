using System.Diagnostics;
using NLog;
using RT_AnalyticsSch;

namespace Melnotro.Sch.Base.Performance
{
    /// <summary>
    /// Named timer of a measured operation: nested BeginLog/EndLog pairs count as one run, the time
    /// of every completed run adds up. Logger is the log the callers print it to.
    /// </summary>
    public class AbstractLogger : IBasicLogger
    {
        public static readonly NLog.Logger Logger = LogManager.GetLogger("Melnotro.Sch.Performance");

        private readonly string name;
        private readonly Stopwatch stopwatch = new Stopwatch();
        private int depth;
        private int runs;

        public AbstractLogger(string name)
        {
            this.name = name;
        }

        public bool BeginLog()
        {
            if (depth++ == 0)
                stopwatch.Start();
            return true;
        }

        /// <summary>
        /// True when the outermost run ends (a run was completed and can be printed).
        /// </summary>
        public bool EndLog()
        {
            if (depth == 0 || --depth > 0)
                return false;
            stopwatch.Stop();
            runs++;
            return true;
        }

        /// <summary>
        /// Stops the clock inside a run (a nested measurement takes the time), Resume goes on.
        /// </summary>
        public void Pause()
        {
            if (depth > 0)
                stopwatch.Stop();
        }

        public void Resume()
        {
            if (depth > 0)
                stopwatch.Start();
        }

        public void Reset()
        {
            stopwatch.Reset();
            depth = 0;
            runs = 0;
        }

        public void SendToAnalytics()
        {
            AnalyticsUtils.TrackValue("SCH.Performance", name, (int)stopwatch.ElapsedMilliseconds);
        }

        public override string ToString() => $"{name}: {stopwatch.ElapsedMilliseconds} ms ({runs}x)";
    }
}
