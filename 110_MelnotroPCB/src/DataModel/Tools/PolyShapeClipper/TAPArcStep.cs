using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
    /// <summary>
    /// One piece of an arc split at the quadrant boundaries: its end nodes and its angles.
    /// </summary>
    public struct TAPArcStep
    {
        public TAPNode Tail;
        public TAPNode Head;
        public double Angle1;
        public double Angle2;
    }
}
