// The readouts between a chart's two measurement cursors (minimum, maximum, average, RMS, AC RMS),
// computed as the sim data panel (151, SimDataViewModel) computes them for its cursor table.
namespace SimView;

using System;
using System.Linq;
using BasicTypes;
using SDFInterfaces;

public static class SimViewCalculations
{
    /// <summary>
    /// Start values for the running minimum and maximum, so the first sample compared always
    /// replaces them.
    /// </summary>
    private const double LargestDataValue = 3.4e+38;

    /// <summary>
    /// Walks cursor A's wave from the lower cursor's X to the higher one's, each end taking its
    /// cursor's Y; both cursors at one X give cursor A's Y.
    /// </summary>
    public static double ProcessValuesBetweenCursors(IChart chart, TDeltaType deltaItem)
    {
        IMeasurementCursor cursorA = chart.GetProperty_CursorInterface(0);
        IMeasurementCursor cursorB = chart.GetProperty_CursorInterface(1);
        // Both cursor X values pass through GetAxisValue with the chart's X scale mode and log
        // base before they are compared with the wave's X values.
        double a = MiscUtils.GetAxisValue(cursorA.GetProperty_XVal(), chart.GetProperty_XScaleMode(), chart.GetProperty_LogScaleBase());
        double b = MiscUtils.GetAxisValue(cursorB.GetProperty_XVal(), chart.GetProperty_XScaleMode(), chart.GetProperty_LogScaleBase());
        double val = cursorA.GetProperty_YVal();
        if (a == b)
            return val;

        bool aLow = a < b;
        double xLow = aLow ? a : b, yAtxLow = aLow ? cursorA.GetProperty_YVal() : cursorB.GetProperty_YVal();
        double xHigh = aLow ? b : a, yAtxHigh = aLow ? cursorB.GetProperty_YVal() : cursorA.GetProperty_YVal();

        double x1 = xLow, y1 = yAtxLow, intSum = 0.0, minVal = LargestDataValue, maxVal = -LargestDataValue, biasValue = 0.0;
        // AC RMS needs the average over the same span first. A nested call computes it, and each
        // sample is shifted by that average before it is squared.
        if (deltaItem == TDeltaType.eAcRmsBtoA)
            biasValue = ProcessValuesBetweenCursors(chart, TDeltaType.eAverageBtoA);

        var vals = new double[3];
        IPlottedWave wave = cursorA.GetProperty_WaveInterface();
        for (int i = 0; i < wave.GetProperty_PointCount(); i++)
        {
            double x2 = wave.GetProperty_XReal(i);
            // Wave points at or before the start are skipped, so the first segment begins at the
            // lower cursor and uses that cursor's Y.
            if (x2 <= x1)
                continue;
            double yAtx2;
            if (x2 < xHigh)
            {
                yAtx2 = wave.GetProperty_YPlot(i);
            }
            else
            {
                // The last segment is clipped at the higher cursor and ends at that cursor's Y,
                // not at the wave's next point.
                x2 = xHigh;
                yAtx2 = yAtxHigh;
            }

            vals[0] = y1;
            vals[1] = yAtx2;
            switch (deltaItem)
            {
                case TDeltaType.eAverageBtoA:
                    intSum += WaveMathFunctions.IntegrationSegmentArea(x1, y1, x2, yAtx2);
                    // A running average over the span walked so far. For example, an accumulated
                    // area of 4 after moving 2 units past the start gives 2.
                    val = x2 != xLow ? intSum / (x2 - xLow) : 0.0;
                    break;
                case TDeltaType.eAcRmsBtoA:
                case TDeltaType.eRmsBtoA:
                    double yLow = deltaItem == TDeltaType.eAcRmsBtoA ? y1 - biasValue : y1;
                    double yHigh = deltaItem == TDeltaType.eAcRmsBtoA ? yAtx2 - biasValue : yAtx2;
                    intSum += WaveMathFunctions.IntegrationSegmentArea(x1, yLow * yLow, x2, yHigh * yHigh);
                    val = x2 - xLow != 0.0 ? Math.Sqrt(intSum / (x2 - xLow)) : 0.0;
                    break;
                case TDeltaType.eMinBtoA:
                    // vals holds both segment ends and the previous minimum, so the result covers
                    // every sample. Ends of 3 and 1 with a previous minimum of 2 give 1.
                    vals[2] = minVal;
                    minVal = vals.Min();
                    val = minVal;
                    break;
                case TDeltaType.eMaxBtoA:
                    vals[2] = maxVal;
                    maxVal = vals.Max();
                    val = maxVal;
                    break;
            }

            if (x2 == xHigh)
                return val;
            x1 = x2;
            y1 = yAtx2;
        }
        // Reached when the wave ends before the higher cursor. If no point lay past the lower
        // cursor, cursor A's Y is returned.
        return val;
    }
}
