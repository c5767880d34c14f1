/*
 * Declares COM calls that turn a primitive on a layer into a geometric polygon grown by an
 * expansion, grow an existing polygon, and add an arc to a contour, with an arc resolution held as
 * state.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ContourMaker
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GeometricPolygon MakeContour([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive, int argExpansion, TV6_Layer argLayer);

        /// <summary>
        /// MakeContour_1 has the same signature as MakeContour but sits in its own slot, so the two
        /// are separate entry points.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GeometricPolygon MakeContour_1([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive, int argExpansion, TV6_Layer argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GeometricPolygon ExpandPolygon([MarshalAs(UnmanagedType.Interface)] IPCB_GeometricPolygon argPolygon, int argExpansion);

        /// <summary>
        /// The angles are doubles while the centre and radius are integers, and the direction flag
        /// crosses as a single byte.
        /// </summary>
        void AddArcToContour([MarshalAs(UnmanagedType.Interface)] IPCB_Contour argContour, double argStartAngle, double argEndAngle, int argCenterX, int argCenterY, int argRadius, [MarshalAs(UnmanagedType.I1)] Boolean argClockwise);

        int GetState_ArcResolution();

        void SetState_ArcResolution(int argValue);
    }
}
