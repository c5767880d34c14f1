/*
 * Extends the primitive interface with an arc's geometry. Center, radius, angles and line width
 * can be read and set, but the start and end points can only be read. The arc can also be rotated
 * about a point.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Arc : IPCB_Primitive
    {
        int GetState_CenterX();

        int GetState_CenterY();

        int GetState_Radius();

        double GetState_StartAngle();

        double GetState_EndAngle();

        int GetState_StartX();

        int GetState_StartY();

        int GetState_EndX();

        int GetState_EndY();

        int GetState_LineWidth();

        void SetState_CenterX(int argValue);

        void SetState_CenterY(int argValue);

        void SetState_Radius(int argValue);

        void SetState_StartAngle(double argValue);

        void SetState_EndAngle(double argValue);

        void SetState_LineWidth(int argValue);

        /// <summary>
        /// Rotates the arc by argngle around the point (argX, argY).
        /// </summary>
        void RotateAroundXY(int argX, int argY, double argngle);
    }
}
