namespace RT_PcbPrint
{
    /// <summary>
    /// Base of the print objects; I_ObjectAddress is the native object behind the interface.
    /// Derived interfaces redeclare it with new to keep it in their first slot.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBPrint_BasePrimitive
    {
        nint I_ObjectAddress();
    }
}
