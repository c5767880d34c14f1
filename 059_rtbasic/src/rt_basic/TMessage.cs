/*
 * Carries a message number, two pointer-sized parameters and a pointer-sized result.
 */
using System;

namespace rt_basic
{
    public struct TMessage
    {
        public uint Msg;
        public UIntPtr WParam;
        public IntPtr LParam;
        public IntPtr Result;
    }
}
