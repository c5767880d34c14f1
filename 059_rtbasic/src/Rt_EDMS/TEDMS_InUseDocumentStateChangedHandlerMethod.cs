using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The host's handler of a document's changed users, as a method pointer: Code and Data are two
    /// pointer-sized fields; Data is handed back to Code as the self argument.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TEDMS_InUseDocumentStateChangedHandlerMethod
    {
        public static readonly TEDMS_InUseDocumentStateChangedHandlerMethod Zero = new(IntPtr.Zero, IntPtr.Zero);
        private delegate void MethodDelegate([In] IntPtr self, [In, MarshalAs(UnmanagedType.Interface)] IEDMS_InUseDocumentState argState);
        public IntPtr Code;
        public IntPtr Data;

        public TEDMS_InUseDocumentStateChangedHandlerMethod(IntPtr code, IntPtr data)
        {
            Code = code;
            Data = data;
        }

        /// <summary>
        /// Call only when Allocated().
        /// </summary>
        public void Invoke(IEDMS_InUseDocumentState argState)
        {
            ((MethodDelegate)Marshal.GetDelegateForFunctionPointer(Code, typeof(MethodDelegate)))(Data, argState);
        }

        public bool Allocated()
        {
            return Code != IntPtr.Zero;
        }
    }
}
