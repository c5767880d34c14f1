/*
 * Pairs a code pointer with a data pointer, so a TOnHandleLocalhostURL callback can cross between
 * native and managed code. The managed-handler constructor wraps the handler in a StdCall delegate
 * that ignores the self argument, records it in a static list, and stores its function pointer
 * with Data left zero. Invoke goes the other way, rebuilding a delegate from Code and passing Data
 * as self.
 */
namespace rt_basic
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    using Sender = System.IntPtr;
    using URL = System.String;

    [StructLayout(LayoutKind.Sequential)]
    public struct TOnHandleLocalhostURLMethod
    {
        /// <summary>
        /// Both pointers are zero, so Allocated() reports false for this value.
        /// </summary>
        public static readonly TOnHandleLocalhostURLMethod Zero = new TOnHandleLocalhostURLMethod(IntPtr.Zero, IntPtr.Zero);

        /// <summary>
        /// Holds every created delegate so the garbage collector cannot reclaim one whose function
        /// pointer native code may still call. Nothing in this struct removes entries.
        /// </summary>
        private static readonly List<MethodDelegate> LiveDelegates = new List<MethodDelegate>();

        public IntPtr Code;
        public IntPtr Data;

        public TOnHandleLocalhostURLMethod(IntPtr code, IntPtr data)
        {
            this.Code = code;
            this.Data = data;
        }

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void MethodDelegate(

            [In] IntPtr self, /* hidden self parameter */
            Sender Sender,
            [In, MarshalAs(UnmanagedType.BStr)] URL URL
            );


        public TOnHandleLocalhostURLMethod(TOnHandleLocalhostURL method)
        {
            MethodDelegate created = CreateMethodDelegate(method);
            // The lock is needed because List is not safe for concurrent Add, and constructors may
            // run on different threads.
            lock (LiveDelegates)
            {
                LiveDelegates.Add(created);
            }
            this.Code = Marshal.GetFunctionPointerForDelegate(created);
            this.Data = IntPtr.Zero;
        }

        /// <summary>
        /// A new delegate is built from Code on every call, and the URL string is marshalled as a
        /// BStr.
        /// </summary>
        public void Invoke(Sender Sender, URL URL)
        {
            ((MethodDelegate)Marshal.GetDelegateForFunctionPointer(Code, typeof(MethodDelegate)))(Data, Sender, URL);
        }

        public bool Allocated()
        {
            return Code != IntPtr.Zero;
        }

        private static MethodDelegate CreateMethodDelegate(TOnHandleLocalhostURL method)
        {
            MethodDelegate self_delegate = (self, Sender, URL) =>
            {
                method(Sender, URL);
            };

            return self_delegate;
        }


    }

}
