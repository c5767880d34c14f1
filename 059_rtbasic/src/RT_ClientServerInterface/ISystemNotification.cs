using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A notification of the host's system (start-up, server connections ...); GetCode tells its kind.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISystemNotification : INotification
    {
    }
}
