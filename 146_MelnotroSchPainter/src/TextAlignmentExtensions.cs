/*
 * Combines two TextAlignment flag values with a bitwise OR.
 */
using Melnotro.GeometryMaker;

namespace Melnotro.Sch.Painter
{
    public static class TextAlignmentExtensions
    {
        public static TextAlignment Or(this TextAlignment v1, TextAlignment v2) => v1 | v2;
    }
}
