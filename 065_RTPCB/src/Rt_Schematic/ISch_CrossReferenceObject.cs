/*
 * Declares a one-method IUnknown COM contract that returns an object's cross-reference information
 * as a marshalled BSTR string.
 */
using System;
using System.Runtime.InteropServices;
using Rt_Schematic;

namespace Rt_Schematic
{
    [ComVisible(true),
     Guid("F2E33D3B-7808-4EE4-BD9C-FF41324A6743"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_CrossReferenceObject
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_CrossRefObjectsInfo();
    }
}
