/*
 * Exposes one COM method, called through an IUnknown-based vtable, that receives a single object
 * interface pointer as input only.
 */
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    [ComVisible(true)]
    [Guid("6a30807f-59e0-424d-8385-630d547ae9a9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICrossProbeHelper
    {
        void DoCrossProbeBase([In][MarshalAs(UnmanagedType.Interface)] IDMObject argDmObject);
    }
}
