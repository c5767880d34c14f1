using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The GUIDs a vault request found (item revisions with a parameter value ...).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_GUIDsResult : IEDM_AsyncResult
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_CommonInterfaces.IStrings GetGUIDs();
    }
}
