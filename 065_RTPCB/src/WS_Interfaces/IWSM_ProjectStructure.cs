/*
 * Declares an IUnknown-based COM interface that exposes an indexed list of structure items through
 * a count and a fetch-by-index method.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace WS_Interfaces
{
    [Guid("8D3A2525-D361-4BE2-8CC8-B401CAB6632D")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_ProjectStructure : IWSM_Structure
    {
        int ItemCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_StructureItem GetItem(int argIndex);
    }
}
