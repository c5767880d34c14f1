/*
 * Declares an IUnknown-based COM enumerator over parent and child ID pairs. Next returns a
 * one-byte bool, and ParentID and ChildID return the IDs as ints.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

[ComVisible(true)]
[Guid("9F8528C9-DC7B-4B16-9508-23A6C563B284")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_RelationEnumerator
{
    /* IPCB_RelationEnumerator Readonly propertys */
    int ParentID();
    int ChildID();

    /* IPCB_RelationEnumerator methods */
    [return: MarshalAs(UnmanagedType.I1)]
    bool Next();
}
