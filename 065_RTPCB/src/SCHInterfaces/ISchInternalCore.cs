using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The core state of an engine object as the object inspector reads it: its location and whether
    /// it is mirrored.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchInternalCore
    {
        rt_basic.TLocation GetState_Location();
        bool GetState_IsMirrored();
    }
}
