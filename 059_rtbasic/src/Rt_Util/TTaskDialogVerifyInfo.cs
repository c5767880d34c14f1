/*
 * Mirrors a record holding a caption string and a one-byte Boolean, and exposes that byte as a ref
 * bool so writes change this instance.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Rt_Util // from ResourceTools_TLB.pas
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TTaskDialogVerifyInfo
    {
        public string DoNotUse_Caption;
        private byte valueByteValue;
        public ref bool Value
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [UnscopedRef]
            get => ref Unsafe.As<byte, bool>(ref valueByteValue);
        }
    }
}
