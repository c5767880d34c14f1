/*
 * Message record with a handle, number, parameters, time and a Basic.TPoint position.
 */
using System;

namespace rt_basic
{
    public struct TMsg
    {
        public IntPtr Hwnd;
        public uint Msg;
        public UIntPtr WParam;
        public IntPtr LParam;
        public uint Time;
        public Basic.TPoint Pt;
    }
}
