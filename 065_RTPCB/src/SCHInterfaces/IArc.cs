/*
 * Exposes a schematic arc's radius, start and end angles and line width through a COM interface,
 * with a getter and setter for each.
 */
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface IArc (implemented by the schematic data model's SchArc).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IArc : IGraphicalObject
    {
        /// <summary>
        /// Declaration order sets the COM vtable slots after those inherited from IGraphicalObject,
        /// so these members must not be reordered or have others inserted between them.
        /// </summary>
        int GetState_Radius();
        double GetState_StartAngle();
        double GetState_EndAngle();
        /// <summary>
        /// Line width is a TSize class rather than a length, so it takes that enum's values, such
        /// as eSmall or cSIZE_50_MIL.
        /// </summary>
        Rt_Schematic.TSize GetState_LineWidth();
        void SetState_Radius(int radius);
        void SetState_StartAngle(double angle);
        void SetState_EndAngle(double angle);
        void SetState_LineWidth(Rt_Schematic.TSize size);
    }
}
