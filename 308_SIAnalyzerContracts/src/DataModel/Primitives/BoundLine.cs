using System;

namespace SIAnalyzer.Contracts.DataModel.Primitives;

/// <summary>
/// The span of the values added on one axis; empty until the first value.
/// </summary>
public class BoundLine
{
    public double Min { get; private set; } = double.MaxValue;
    public double Max { get; private set; } = double.MinValue;

    public void AddPoint(double value)
    {
        Min = Math.Min(Min, value);
        Max = Math.Max(Max, value);
    }
}
