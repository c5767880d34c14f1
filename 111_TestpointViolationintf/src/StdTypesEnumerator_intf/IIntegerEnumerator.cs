/*
 * Declares a COM-visible, IUnknown-based enumerator over 32-bit integers that exposes a current
 * value and a MoveNext step.
 */
using System;
using System.Runtime.InteropServices;
using Global0_intf;// Subclass Global types
using TYPE = System.Int32;
using SE1_TYPE = System.Int32;

namespace StdTypesEnumerator_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("FF52AC44-D8A5-43A3-B3AB-872AF65ECA7A")]
    public interface IIntegerEnumerator : TypeWrapperInterfaces.IEnumeratorWrapper<TYPE>
    {
        TYPE GetCurrent();
        /// <summary>
        /// The result is marshalled as a one-byte boolean rather than the four-byte default.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool MoveNext();
    }
}
