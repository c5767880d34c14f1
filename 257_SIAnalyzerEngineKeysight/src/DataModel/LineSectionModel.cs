/*
 * Describes the geometry and material of one line section, set once from JSON by matching
 * constructor parameters to property names. Unlike the coupled model, it has a single conductor
 * with separate left and right coplanar clearances and one length.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;

namespace SIAnalyzer.Engine.Keysight.DataModel;

public class LineSectionModel : ILineSectionModel
{
    [JsonConstructor]
    public LineSectionModel(string aboveReturnPathLayerName, string aboveReturnPathNetName, double angle, string belowReturnPathLayerName,
    string belowReturnPathNetName, double conductivity, string layerName, double leftCoplanarClearance, double length,
    double rightCoplanarClearance, double thickness, List<Point> vertices, double width)
    {
        AboveReturnPathLayerName = aboveReturnPathLayerName;
        AboveReturnPathNetName = aboveReturnPathNetName;
        Angle = angle;
        BelowReturnPathLayerName = belowReturnPathLayerName;
        BelowReturnPathNetName = belowReturnPathNetName;
        Conductivity = conductivity;
        LayerName = layerName;
        LeftCoplanarClearance = leftCoplanarClearance;
        Length = length;
        RightCoplanarClearance = rightCoplanarClearance;
        Thickness = thickness;
        // The same list instance is kept. Vertices is read-only only through the covariant
        // IReadOnlyList<IPoint> view; the underlying list can still change.
        Vertices = vertices;
        Width = width;
    }

    public string AboveReturnPathLayerName { get; }
    public string AboveReturnPathNetName { get; }
    public double Angle { get; }
    public string BelowReturnPathLayerName { get; }
    public string BelowReturnPathNetName { get; }
    public double Conductivity { get; }
    public string LayerName { get; }
    public double LeftCoplanarClearance { get; }
    public double Length { get; }
    public double RightCoplanarClearance { get; }
    public double Thickness { get; }
    public IReadOnlyList<IPoint> Vertices { get; }
    public double Width { get; }
}
