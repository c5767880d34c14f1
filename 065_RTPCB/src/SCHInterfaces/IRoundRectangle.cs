using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface IRoundRectangle (implemented by the schematic data model's SchRoundRectangle).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRoundRectangle : IGraphicalObject
    {
        void SetState_CornerXRadius(int distance);
        void SetState_CornerYRadius(int distance);
        int GetState_CornerXRadius();
        int GetState_CornerYRadius();
        /// <summary>The corner opposite the location (the rectangle's, which the round rectangle extends).</summary>
        void SetState_Corner(rt_basic.TLocation argLocation);
        rt_basic.TLocation GetState_Corner();
        // The border and fill the painter draws (SchRoundRectangle takes them from its rectangle).
        Rt_Schematic.TSize GetState_LineWidth();
        Rt_Schematic.TLineStyle GetState_LineStyle();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSolid();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Transparent();
    }
}
