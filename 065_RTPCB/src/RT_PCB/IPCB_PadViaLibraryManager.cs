/*
 * Creates pad/via templates from an object id and gets the library name for a template as seen
 * from an owning primitive. Both go through interface pointers.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PadViaLibraryManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaTemplate CreateTemplate(TObjectId argObjectId);

        string GetLibraryName([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argOwner, [MarshalAs(UnmanagedType.Interface)] IPCB_PadViaTemplate argTemplate);
    }
}
