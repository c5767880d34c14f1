using System;
using SDFInterfaces;

namespace SimView.WaveBuilders;

public interface IPlottedWaveBuilder
{
    void UpdateWaveDataPoints();
    void MoveEngineExpressionsToWave();
}

/// <summary>
/// Strategy used while building plotted data; a dataPoint comes from AllocateDataPoint and is
/// reused across calls.
/// </summary>
public interface IPlottedWaveBuilderTraits
{
    double[] AllocateDataPoint(int maxVarNumber);
    void CopyPointFromSource(double[] dataPoint, TSourceWave source, int varNumber, int pointNum);

    /// <summary>
    /// fraction gives the interpolation position between prevPointNum and pointNum.
    /// </summary>
    void ApproximatePointFromSource(double[] dataPoint, double fraction, TSourceWave source,
        int varNumber, int pointNum, int prevPointNum);

    /// <summary>
    /// expr and exprX are native expression handles that are passed through without being
    /// dereferenced here.
    /// </summary>
    void AddPoint(IPlottedWave wave, IntPtr expr, IntPtr exprX, double x, double[] dataPoint);
}
