using System;
using System.Collections.Generic;
using System.Threading;
using Melnotro.GeometryMaker.Extensions;

namespace Melnotro.Sch.Painter.Debug;

/// <summary>
/// Accumulates the number of measurements and periodically outputs them, sorted, to the log.
/// </summary>
public class PaintingTimeLogger : IDisposable
{
    private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

    private readonly List<long> measurements = new();
    private readonly Timer timer;
    private readonly object measurementsSyncObject = new();

    /// <summary>
    /// CTR.
    /// </summary>
    public PaintingTimeLogger()
    {
        // The timer fires every 10 seconds, first after 10 seconds, on a thread-pool thread. That
        // is why the list is locked.
        this.timer = new Timer(LogIfPossible, null, 10000, 10000);
    }

    /// <summary>
    /// Appends the specified measurement to the list of measurements.
    /// </summary>
    public void RegisterMeasurement(long measurement)
    {
        lock (measurementsSyncObject)
        {
            measurements.Add(measurement);
        }
    }

    /// <summary>
    /// Reviews the current measurement list and outputs it to the log.
    /// </summary>
    /// <param name="state"></param>
    private void LogIfPossible(object? state)
    {
        lock (measurementsSyncObject)
        {
            // Nothing is logged for an interval with no measurements.
            if (measurements.Count == 0)
            {
                return;
            }

            // Sorting puts the minimum first and the maximum last, and lets the median be read by
            // index.
            measurements.Sort();

            // Values are treated as TimeSpan ticks, in units of 100 ns.
            Logger.Info("PaintingTimeLogger: MEASUREMENTS = {0}, MIN = {1:g}, MEDIAN = {2:g}, MAX = {3:g}", measurements.Count, new TimeSpan(measurements[0]), new TimeSpan(GetMedian()), new TimeSpan(measurements[measurements.Count - 1]));
            // Clearing means each log line covers only the last interval.
            measurements.Clear();
        }
    }

    /// <summary>
    /// Must be called under the lock on a sorted, non-empty list. For an even count it averages the
    /// two middle values, for example 2, 4, 6, 8 gives 5.
    /// </summary>
    private long GetMedian()
    {
        if (measurements.Count % 2 == 0)
        {
            //Элементы считаются с 0, поэтому count / 2 - 1, не забываем, что elements.Count четное
            return (measurements[(measurements.Count / 2) - 1] + measurements[measurements.Count / 2]) / 2;
        }
        return measurements[measurements.Count / 2];
    }

    public void Dispose()
    {
        // Stopping the timer ends periodic logging; measurements not yet logged are dropped.
        timer.Dispose();
    }

}
