using System;
using System.Runtime.InteropServices;

namespace RT_ProjectDialogs
{
    /// <summary>
    /// Dialog that makes a project available on the server.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMakeAvailableOnServerProjectDialog
    {
    }
}
