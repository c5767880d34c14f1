// The drawing designer's own angle conversion, which no file of the tree held: written from its
// callers in this part.
namespace Melnotro.Designer.PcbDrawing.Implementation.Extensions
{
    public static class DoubleExtension
    {
        public static double ToDegrees(this double radians) => radians * 180.0 / System.Math.PI;
    }
}
