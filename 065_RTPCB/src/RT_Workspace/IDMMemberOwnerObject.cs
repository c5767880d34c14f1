using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IDMMemberOwnerObject: an object that owns member objects, reached by index.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDMMemberOwnerObject
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IDMObject GetMemberObject(int argIndex);
    }
}
