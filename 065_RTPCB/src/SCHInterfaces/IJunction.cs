using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The engine side of a junction: its size and whether it is locked in place.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IJunction : IGraphicalObject, IBasicContainer
    {
        Rt_Schematic.TSize GetState_Size();
        void SetState_Size(Rt_Schematic.TSize value);
        bool GetState_Locked();
        void SetState_Locked(bool value);
    }
}
