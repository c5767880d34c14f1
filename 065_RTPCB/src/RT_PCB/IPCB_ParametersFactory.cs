using System;
using System.Runtime.InteropServices;
using PrimitiveParameterTypes;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPrimitiveParametersManager (PrimitiveParameterTypes.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ParametersFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Parameter CreateParameter([In] string argName, [In] string argValue, [MarshalAs(UnmanagedType.I1)] bool argIsInherited);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_ParameterList CreateParameterList();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_PrimitiveParameters CreatePrimitiveParameters([MarshalAs(UnmanagedType.Interface)] [In] RT_PCB.IPCB_Primitive argPrimitive, [In] string argVariantName);
    }
}
