/*
 * Lets handlers subscribe to installation changes. A TInstallationChangeHandlerMethod is passed to
 * RegisterInstallationChangeHandler, and the same type is passed to
 * UnRegisterInstallationChangeHandler.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Tells handlers when the installation changes.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUpdatesManager
    {
        void RegisterInstallationChangeHandler([In] TInstallationChangeHandlerMethod argHandler);
        void UnRegisterInstallationChangeHandler([In] TInstallationChangeHandlerMethod argHandler);
    }
}
