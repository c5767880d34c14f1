/*
 * Describes a pair of coupled conductors, set once through the annotated constructor that
 * Newtonsoft.Json fills from JSON. Each conductor has its own value for angle, conductivity,
 * coplanar clearance, layer, thickness, vertices, width and length (suffix 1 or 2). The pair
 * shares the return-path layer and net names above and below, and the centre-to-centre distance.
 * Vertex lists arrive as concrete List<Point> and are exposed as IReadOnlyList<IPoint>.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;

namespace SIAnalyzer.Engine.Keysight.DataModel;

public class CoupledLineSectionModel : ICoupledLineSectionModel
{
    /// <summary>
    /// Newtonsoft.Json binds each parameter to the JSON property with the same name, ignoring case,
    /// so the order of the parameters does not matter to the JSON.
    /// </summary>
    [JsonConstructor]
    public CoupledLineSectionModel(string aboveReturnPathLayerName, string aboveReturnPathNetName, double angle1, double angle2, string belowReturnPathLayerName,
    string belowReturnPathNetName, double center2CenterDistance, double conductivity1, double conductivity2, double coplanarClearance1, double coplanarClearance2,
    string layerName1, string layerName2, double thickness1, double thickness2, List<Point> vertices1, List<Point> vertices2, double width1,
    double width2, double lineLength1, double lineLength2)
    {
        AboveReturnPathLayerName = aboveReturnPathLayerName;
        AboveReturnPathNetName = aboveReturnPathNetName;
        Angle1 = angle1;
        Angle2 = angle2;
        BelowReturnPathLayerName = belowReturnPathLayerName;
        BelowReturnPathNetName = belowReturnPathNetName;
        Center2CenterDistance = center2CenterDistance;
        Conductivity1 = conductivity1;
        Conductivity2 = conductivity2;
        CoplanarClearance1 = coplanarClearance1;
        CoplanarClearance2 = coplanarClearance2;
        LayerName1 = layerName1;
        LayerName2 = layerName2;
        Thickness1 = thickness1;
        Thickness2 = thickness2;
        // The incoming list reference is stored as is, so Vertices1 reflects any later change made
        // through that same List<Point>.
        Vertices1 = vertices1;
        Vertices2 = vertices2;
        Width1 = width1;
        Width2 = width2;
        LineLength1 = lineLength1;
        LineLength2 = lineLength2;
    }

    public string AboveReturnPathLayerName { get; }
    public string AboveReturnPathNetName { get; }
    public double Angle1 { get; }
    public double Angle2 { get; }
    public string BelowReturnPathLayerName { get; }
    public string BelowReturnPathNetName { get; }
    public double Center2CenterDistance { get; }
    public double Conductivity1 { get; }
    public double Conductivity2 { get; }
    public double CoplanarClearance1 { get; }
    public double CoplanarClearance2 { get; }
    public string LayerName1 { get; }
    public string LayerName2 { get; }
    public double Thickness1 { get; }
    public double Thickness2 { get; }
    /// <summary>
    /// Assigning a List&lt;Point&gt; works here because IReadOnlyList&lt;T&gt; is covariant and
    /// Point implements IPoint.
    /// </summary>
    public IReadOnlyList<IPoint> Vertices1 { get; }
    public IReadOnlyList<IPoint> Vertices2 { get; }
    public double Width1 { get; }
    public double Width2 { get; }
    public double LineLength1 { get; }
    public double LineLength2 { get; }
}
