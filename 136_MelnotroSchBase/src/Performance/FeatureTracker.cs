/*
 * Times each drag with a stopwatch and counts its progress steps and the processed ones among
 * them, all reset by DragBegin. DragEnd reports the duration in milliseconds and both counts to
 * the analytics scope.
 */
using System.Diagnostics;
using RT_AnalyticsSch;

namespace Melnotro.Sch.Base.Performance
{
    /// <summary>
    /// Tracks drags: each drag's duration and how many of its progress steps were processed.
    /// </summary>
    public class FeatureTracker : IFeatureTracker
    {
        private const string Scope = "SCH.Drag";
        private readonly Stopwatch dragTime = new Stopwatch();
        private int steps;
        private int processedSteps;

        public void DragBegin()
        {
            steps = 0;
            processedSteps = 0;
            dragTime.Restart();
        }

        public void DragEnd()
        {
            // A DragEnd with no DragBegin before it, or a second one, finds the stopwatch stopped
            // and reports nothing, so each drag is reported at most once.
            if (!dragTime.IsRunning)
                return;
            dragTime.Stop();
            AnalyticsUtils.TrackValue(Scope, "Duration", (int)dragTime.ElapsedMilliseconds);
            AnalyticsUtils.TrackValue(Scope, "Steps", steps);
            AnalyticsUtils.TrackValue(Scope, "ProcessedSteps", processedSteps);
        }

        public void DragProgressBegin()
        {
            steps++;
        }

        public void DragProgressEnd(bool argProcessed)
        {
            if (argProcessed)
                processedSteps++;
        }
    }
}
