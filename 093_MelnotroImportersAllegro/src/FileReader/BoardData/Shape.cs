/*
 * Filled shape with bounding box, owning component, void and graphic objects, plus optional
 * package height limits.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class Shape : GraphObjectBox, IPackageHeight
{
    public Shape(int fill, Point lowerPoint, Point upperPoint, PlacedComponent placedComponent, Void voidObject, GraphObject graphObject, Text texts, uint tagData, int? packageHeightMin, int? packageHeightMax) : base(lowerPoint, upperPoint,texts, tagData)
    {
        Fill = fill;
        PlacedComponent = placedComponent;
        VoidObject = voidObject;
        GraphObject = graphObject;
        // Null when no height limit is given.
        PackageHeightMax = packageHeightMax;
        PackageHeightMin = packageHeightMin;
    }

    public int Fill { get; }

    public PlacedComponent PlacedComponent { get; }

    public Void VoidObject { get; }

    public GraphObject GraphObject { get; }

    public int? PackageHeightMax { get; }

    public int? PackageHeightMin { get; }
}
