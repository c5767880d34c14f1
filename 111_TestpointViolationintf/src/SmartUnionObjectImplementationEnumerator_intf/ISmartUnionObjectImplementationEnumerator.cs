/*
 * Declares the COM-visible enumerator over smart union objects, bound through IUnknown, with a
 * GetCurrent and MoveNext pair.
 */
using System;
using System.Runtime.InteropServices;

namespace SmartUnionObjectImplementationEnumerator_intf
{
    [ComVisible(true)]
    [Guid("854F6D0A-1CCE-4268-8DFA-216CDC5E6EDF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISmartUnionObjectImplementationEnumerator : TypeWrapperInterfaces.IEnumeratorWrapper<SmartUnionObject_intf.ISmartUnionObjectImplementation>
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        SmartUnionObject_intf.ISmartUnionObjectImplementation GetCurrent();
        /// <summary>
        /// Returns a one-byte boolean, as I1 specifies, not a four-byte BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MoveNext();
    }
}
