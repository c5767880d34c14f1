/*
 * COM list of IAcadEntity interface pointers that can be counted, read by index and added to, each
 * passed as an interface.
 */
using System.Runtime.InteropServices;

namespace RT_ExpImpDxf;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("32627197-76CB-4D55-93C1-E785D2EBD173")]
public interface IRegionEntityList
{
    int GetCount();

    [return:MarshalAs(UnmanagedType.Interface)]
    IAcadEntity Get([In] int argIndex);

    void Add([In,MarshalAs(UnmanagedType.Interface)] IAcadEntity argValue);
} // IRegionEntityList
