/*
 * Declares the COM contract for four host calls, in Set and Get pairs, each taking a stack object
 * implementation and a parameter list. Member order fixes the vtable slots the host binds to.
 */
using System.Runtime.InteropServices;

namespace DatamodelCompatibility_intf
{
    /// <summary>
    /// The host's tools for stack objects in the ASCII file format.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IASCII_StackObjectTools
    {
        /// <summary>
        /// [In] marks both interface pointers as passed into the call only, so nothing is
        /// marshalled back.
        /// </summary>
        void SetThermalReliefsAsParamString([In, MarshalAs(UnmanagedType.Interface)] StackObj_intf.IStackObjectImplementation argStackObject, [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// This has the same signature as its Set counterpart, so the native side tells the two
        /// apart only by slot.
        /// </summary>
        void GetThermalReliefsFromParamString([In, MarshalAs(UnmanagedType.Interface)] StackObj_intf.IStackObjectImplementation argStackObject, [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void SetPropagationDelayAsParamString([In, MarshalAs(UnmanagedType.Interface)] StackObj_intf.IStackObjectImplementation argStackObject, [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void GetPropagationDelayFromParamString([In, MarshalAs(UnmanagedType.Interface)] StackObj_intf.IStackObjectImplementation argStackObject, [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    }
}
