/*
 * Declares the COM contract for a contour, a point list read and written by index through separate
 * X and Y calls. Points are added with AddPoint and removed with Clear, and the whole contour is
 * moved by Translate or Rotate. Replicate returns the copy as a separate IPCB_Contour.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Contour
    {
        int GetState_Count();

        void SetState_Count(int argValue);

        /// <summary>
        /// X and Y are fetched by separate calls, so reading one point takes two crossings.
        /// </summary>
        int GetState_PointX(int argIndex);

        int GetState_PointY(int argIndex);

        void SetState_PointX(int argIndex, int argValue);

        void SetState_PointY(int argIndex, int argValue);

        void AddPoint(int argX, int argY);

        void Clear();

        double GetState_Area();

        void Translate(int argDeltaX, int argDeltaY);

        void Rotate(double argAngle);

        /// <summary>
        /// The contour's points as a native vertex list, as the polygon clipper takes it.
        /// </summary>
        IntPtr GetState_VertexList();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Contour Replicate();
    }
}
