using System.Diagnostics;
using RT_AnalyticsSch;

namespace Melnotro.Sch.Base.Performance
{
    /// <summary>
    /// Tracks a bulk operation (opening or closing documents) under its name: its duration and how
    /// many single operations it held, those marked ignored left out.
    /// </summary>
    public class BulkOperationTracker : IBulkOperationTracker
    {
        private readonly string name;
        private readonly Stopwatch bulkTime = new Stopwatch();
        private int count;

        public BulkOperationTracker(string name)
        {
            this.name = name;
        }

        public void BulkBegin()
        {
            count = 0;
            bulkTime.Restart();
        }

        public void SingleBegin(bool argIgnore)
        {
            if (!argIgnore && !bulkTime.IsRunning)
                bulkTime.Restart();
        }

        public void SingleEnd(bool argIgnore)
        {
            if (!argIgnore)
                count++;
        }

        public void BulkEnd()
        {
            bulkTime.Stop();
            if (count == 0)
                return;
            AnalyticsUtils.TrackValue(name, "Count", count);
            AnalyticsUtils.TrackValue(name, "Duration", (int)bulkTime.ElapsedMilliseconds);
            count = 0;
        }
    }
}
