using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
    /// <summary>
    /// Builds one closed contour of the integer geometry library from segments and arcs (a
    /// negative radius marks a clockwise arc).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IIntContourBuilder
    {
        void Clear();

        void AddSegment(TAPNode aTail, TAPNode aHead);

        void AddArc(TAPNode aCenter, TAPNode aTail, TAPNode aHead, int aRadius);

        [return: MarshalAs(UnmanagedType.Interface)]
        IIntTrajectory ObtainContour();
    }
}
