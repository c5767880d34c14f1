using System.Runtime.InteropServices;
using Melnotro.Pcb.Common;
using static Melnotro.Pcb.Common.RT_Geometry;

namespace PolygonClipper_intf
{
    /// <summary>
    /// The host's vertex list of one triangle strip.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITris
    {
        TPoint2D GetVertex(int Index);
        void SetVertex(int Index, TPoint2D Value);
        int Count();
        void Transform(TMatrix2D m);
        nint GPCData();
    }
}
