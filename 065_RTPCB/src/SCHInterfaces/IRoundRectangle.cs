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
    }
}
