// Stand-in for the Melmedex EDB library: the kinds of pads of a padstack and their shapes.
namespace Melmedex.Ansoft.Edb.Definition
{
    public enum PadType
    {
        RegularPad,
        AntiPad
    }

    public enum PadGeometryType
    {
        NoGeometry,
        Circle,
        Rectangle,
        Oval,
        Polygon
    }
}
