using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The changes of an object's state that the object inspector makes without the object's own
    /// notifications: whether it is accessible.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchInternalChangeNotification
    {
        void SetState_IsAccessible(bool value);
    }
}
