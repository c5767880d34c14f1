/*
 * Declares a COM-visible violation record linking a name, the rule that produced it and two
 * primitive slots. Each is exposed as a getter/setter pair for unmanaged callers.
 */
using System;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.DataModel;
using PCBDataModel.Interfaces.Primitive;
using Basic;

namespace PCBRuleSystem.Interfaces.Rule
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("BA157D97-1BBE-46ED-B5F3-2E852988272B")]
    public interface IPCBDM_Violation
    {
        /// <summary>
        /// Name carries no MarshalAs, so the default marshaling for strings in COM interface
        /// methods applies, which is BSTR.
        /// </summary>
        string GetProperty_Name();
        void SetProperty_Name(string argName);

        /// <summary>
        /// The rule and both primitives cross as COM interface pointers, marked with
        /// UnmanagedType.Interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Rule GetProperty_Rule();
        void SetProperty_Rule([MarshalAs(UnmanagedType.Interface)] IPCBDM_Rule argRule);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive GetProperty_Primitive1();
        void SetProperty_Primitive1([MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argPrim);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive GetProperty_Primitive2();
        void SetProperty_Primitive2([MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argPrim);
    }
}
