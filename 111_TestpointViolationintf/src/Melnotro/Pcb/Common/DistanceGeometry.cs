using System.Runtime.InteropServices;
using RT_PCB;

namespace Melnotro.Pcb.Common
{
    /// <summary>
    /// Distance geometry on board coordinates. Declared here rather than in Melnotro.Pcb.Common's
    /// own project: its arc holds the host's coordinate points (TCoordPointWrapper, part 060),
    /// which that project sits below.
    /// </summary>
    public static class DistanceGeometry
    {
        /// <summary>
        /// An arc in board coordinates: centre, start and end points, radius, angles in degrees.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TLowArc
        {
            public TCoordPointWrapper CenPt;
            public TCoordPointWrapper StartPt;
            public TCoordPointWrapper EndPt;
            public int Radius;
            public double Angle1;
            public double Angle2;
        }
    }
}
