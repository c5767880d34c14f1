namespace SIAnalyzer.Contracts.DataModel.Primitives;

/// <summary>
/// The axis-aligned box of the points added to it, one <see cref="BoundLine"/> per axis.
/// </summary>
public class BoundingBox
{
    public BoundLine DimensionX { get; } = new BoundLine();
    public BoundLine DimensionY { get; } = new BoundLine();
    public BoundLine DimensionZ { get; } = new BoundLine();

    public void AddPoint(double x, double y, double z)
    {
        DimensionX.AddPoint(x);
        DimensionY.AddPoint(y);
        DimensionZ.AddPoint(z);
    }
}
