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
    }
}
