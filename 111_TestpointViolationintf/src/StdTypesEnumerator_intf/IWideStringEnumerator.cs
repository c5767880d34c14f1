/*
 * Declares a COM-visible, IUnknown-based enumerator over strings with a current-value getter and a
 * MoveNext step.
 */
using System;
using System.Runtime.InteropServices;
using Global0_intf;// Subclass Global types
using TYPE = System.String;
using SE1_TYPE = System.String;

namespace StdTypesEnumerator_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7051D083-9C58-42AB-9644-A947DFE04299")]
    public interface IWideStringEnumerator : TypeWrapperInterfaces.IEnumeratorWrapper<TYPE>
    {
        /// <summary>
        /// The current string crosses the COM boundary as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]TYPE GetCurrent();
        [return: MarshalAs(UnmanagedType.I1)] bool MoveNext();
    }
}
