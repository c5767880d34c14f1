/*
 * Immutable two-dimensional coordinate that Newtonsoft.Json builds from x and y properties through
 * the annotated constructor.
 */
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;

namespace SIAnalyzer.Engine.Keysight.DataModel;

public class Point : IPoint
{
    [JsonConstructor]
    public Point(double x, double y)
    {
        X = x;
        Y = y;
    }

    public double X { get; }
    public double Y { get; }
}
