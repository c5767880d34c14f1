namespace SIAnalyzer.Contracts.DataModel.Primitives;

/// <summary>
/// Where a round board object stands, in mils, with its enclosing box.
/// </summary>
public class ObjectPosition
{
    public double CenterXInMils { get; set; }
    public double CenterYInMils { get; set; }
    public double CenterZInMils { get; set; }
    public double RadiusInMils { get; set; }
    public double RadiusSqrInMils { get; set; }
    public BoundingBox BoundingBox { get; set; }
}
