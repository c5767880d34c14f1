using Basic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// Measures the rectangle a text takes in a font at a location.
    /// </summary>
    public interface IStringSizeCalculator
    {
        TCoordRect GetStringBounds(rt_basic.TLocation location, string s, int fontId);
    }
}
