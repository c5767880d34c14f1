/*
 * An immutable 3D point whose X, Y and Z are set once by the JSON constructor and only read
 * afterwards.
 */
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;

namespace SIAnalyzer.Engine.Keysight.DataModel;

public class Vertex : IVertex
{
    [JsonConstructor]
    public Vertex(double x, double y, double z)
    {
        X = x;
        Y = y;
        Z = z;
    }

    public double X { get; }
    public double Y { get; }
    public double Z { get; }
}
