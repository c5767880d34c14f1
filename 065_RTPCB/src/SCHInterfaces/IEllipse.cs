/*
 * Declares the extra ellipse slots: radius, secondary radius, solid, transparent and line width,
 * on top of IGraphicalObject. Native code calls them by position, so the order must stay as
 * written, including the SetState_SecondaryRadius pair that comes first.
 */
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface IEllipse (implemented by the schematic data model's SchEllipse).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEllipse : IGraphicalObject
    {
        void SetState_SecondaryRadius(int radius);
        int GetState_SecondaryRadius();
        bool GetState_IsSolid();
        Rt_Schematic.TSize GetState_LineWidth();
        int GetState_Radius();
        bool GetState_Transparent();
        void SetState_IsSolid(bool solid);
        void SetState_LineWidth(Rt_Schematic.TSize width);
        void SetState_Radius(int radius);
        void SetState_Transparent(bool b);
    }
}
