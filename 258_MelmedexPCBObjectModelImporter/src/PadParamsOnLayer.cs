/*
 * Holds one pad's shape, offset and rotation on one layer, and defines equality and hashing over
 * its geometry only.
 */
using Melmedex.Ansoft.Edb.Definition;
using Melmedex.Ansoft.Edb.Geometry;
using RT_Comparison.Interfaces;

namespace Melmedex.PCBObjectModel.Importer;

internal class PadParamsOnLayer
{
    public ICMP_Layer Layer { get; set; }
    public PadType PadType { get; set; }
    public PadGeometryType GeometryType { get; set; }
    public double ShapeSizeX { get; set; }
    public double ShapeSizeY { get; set; }
    public double OffsetX { get; set; }
    public double OffsetY { get; set; }
    public double Rotation { get; set; }
    public byte CornerRadiusPercent { get; set; }
    public PolygonData PolygonData { get; set; }

    /// <summary>
    /// Layer and PolygonData are left out, so identical pads on different layers compare equal.
    /// Doubles are compared exactly, so values that differ only by rounding are unequal.
    /// </summary>
    public override bool Equals(object obj)
    {
        var e = obj as PadParamsOnLayer;
        if (e == null)
            return false;

        return PadType == e.PadType
            && GeometryType == e.GeometryType
            && ShapeSizeX == e.ShapeSizeX
            && ShapeSizeY == e.ShapeSizeY
            && OffsetX == e.OffsetX
            && OffsetY == e.OffsetY
            && Rotation == e.Rotation
            && CornerRadiusPercent == e.CornerRadiusPercent;
    }

    public override int GetHashCode()
    {
        // Sums the hashes of exactly the fields Equals compares, which keeps equal objects at
        // equal hash codes.
        return PadType.GetHashCode()
            + GeometryType.GetHashCode()
            + ShapeSizeX.GetHashCode()
            + ShapeSizeY.GetHashCode()
            + OffsetX.GetHashCode()
            + OffsetY.GetHashCode()
            + Rotation.GetHashCode()
            + CornerRadiusPercent.GetHashCode();
    }

    public override string ToString()
    {
        // Layer must be set before this is called, because its name is read unconditionally.
        return $"\"{Layer.GetName()}\" {PadType} {GeometryType} SizeX:{ShapeSizeX} SizeY:{ShapeSizeY}";
    }
}
