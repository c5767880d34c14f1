/*
 * Holds one settable Vector offset, with no further behaviour or checks.
 */
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects
{
    public class RelativePosition
    {
        public Vector Offset { get; set; }
    }
}
