using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
    /// <summary>
    /// The operation a polygon clip runs on its shapes (its value crosses to the native clipper as
    /// an int).
    /// </summary>
    public enum TClipOperation
    {
        clipUnion,
        clipIntersection,
        clipDifference,
        clipXor,
        clipExpand,
        clipRebuild,
        clipRebuildShape
    }
}
