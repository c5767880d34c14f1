using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
    /// <summary>
    /// The kind of an element of an integer geometry contour.
    /// </summary>
    public enum TIntElementType
    {
        kIntElementUndefined,
        kIntElementSegment,
        kIntElementArc
    }
}
