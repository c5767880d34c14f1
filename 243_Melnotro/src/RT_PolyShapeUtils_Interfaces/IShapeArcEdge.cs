/*
 * COM interface for an arc edge that adds center, radius, direction and angle queries to
 * IShapeEdge.
 */
using System.Runtime.InteropServices;

namespace RT_PolyShapeUtils_Interfaces
{
    [ComVisible(true)]
    [Guid("8589FC2F-9FE5-4FDA-B997-8D5BF349DC42")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShapeArcEdge : IShapeEdge
    {
        /// <summary>
        /// The base members are declared again with new because COM interop builds a derived
        /// interface's vtable only from its own declarations. They must keep IShapeEdge's order and
        /// come before the arc members.
        /// </summary>
        new TPoint2D GetStartPoint();
        new TPoint2D GetEndPoint();
        new TShapeEdgeType GetEdgeType();
        new int GetTag();

        new void SetStartPoint(TPoint2D argValue);
        new void SetEndPoint(TPoint2D argValue);
        new void SetTag(int argValue);

        TPoint2D GetCenter();
        double GetRadius();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsClockWise();
        void SetCenter(TPoint2D argValue);
        void SetIsClockWise([MarshalAs(UnmanagedType.I1)] bool argValue);
        double GetStartAngle();
        double GetEndAngle();
        double GetArcAngleRange();
    };
}
