/*
 * Holds parameters that can be counted and read by index, found or removed by name, and added.
 * TryRemoveByName answers with a one-byte boolean.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ParameterList
    {
        int GetCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Parameter GetByIndex(int argIndex);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Parameter FindByName(string argName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryRemoveByName(string argName);

        void Add([MarshalAs(UnmanagedType.Interface)] IPCB_Parameter argParameter);
    }
}
