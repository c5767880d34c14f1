/*
 * Declares a COM-callable, IUnknown-based enumerator over TNode values that reads the current node
 * and advances.
 */
using System;
using System.Runtime.InteropServices;
using ConnectivityGraphDefs;
using TypeWrapperInterfaces;

namespace NodeEnumerator_intf
{
    [ComVisible(true)]
    [Guid("9F1D09C7-3AC3-4A1F-96AC-0A1C2A812C62")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    public interface INodeEnumerator: IEnumeratorWrapper<TNode>
    {
        public TNode GetCurrent();

        /// <summary>
        /// Marshals the result as a single byte instead of the default four-byte Win32 BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public bool MoveNext();
    }
}
