/*
 * Exposes one named parameter: its name and value as strings, its attributes as an interface, and
 * a setter that changes only the value.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Parameter
    {
        string GetName();

        string GetValue();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ParameterAttributes GetAttributes();

        void SetValue(string argValue);
    }
}
