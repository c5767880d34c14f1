/*
 * Unit direction vectors plus a zero vector, where Up has positive Y and Down has negative Y. The
 * setters are public, so any assignment changes the value every caller sees.
 */
using System.Windows;

namespace Melnotro.Designer.SystemDesign.Implementation.Extensions
{
    public static class Vectors
    {
        public static Vector Down { get; set; } = new Vector(0, -1);

        public static Vector Empty { get; set; } = new Vector(0, 0);

        public static Vector Left { get; set; } = new Vector(-1, 0);

        public static Vector Right { get; set; } = new Vector(1, 0);

        public static Vector Up { get; set; } = new Vector(0, 1);
    }
}
