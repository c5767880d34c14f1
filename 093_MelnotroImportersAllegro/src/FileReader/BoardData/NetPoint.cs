/*
 * Net point with double X/Y coordinates and tag data.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class NetPoint : BaseTagObject
{
    public NetPoint(double x, double y, uint tagData) : base(tagData)
    {
        X = x;
        Y = y;
    }

    public double X { get; }

    public double Y { get; }
}
