/*
 * An explicit 1232-byte layout of the x64 thread context structure used by the Windows API, with
 * each field pinned at its native byte offset.
 */
using System.Runtime.InteropServices;

namespace Melnotro.Performance.WinAPI;

[StructLayout(LayoutKind.Explicit, Size = 1232)] 
public struct AMD64_CONTEXT
{
    [FieldOffset(0)]
    public ulong P1Home;
    [FieldOffset(8)]
    public ulong P2Home;
    [FieldOffset(16)]
    public ulong P3Home;
    [FieldOffset(24)]
    public ulong P4Home;
    [FieldOffset(32)]
    public ulong P5Home;
    [FieldOffset(40)]
    public ulong P6Home;

    /// <summary>
    /// ContextFlags sets which groups of registers in the structure are valid or requested.
    /// </summary>
    [FieldOffset(48)]
    public uint ContextFlags;
    [FieldOffset(52)]
    public uint MxCsr;

    [FieldOffset(56)]
    public ushort SegCs;
    [FieldOffset(58)]
    public ushort SegDs;
    [FieldOffset(60)]
    public ushort SegEs;
    [FieldOffset(62)]
    public ushort SegFs;
    [FieldOffset(64)]
    public ushort SegGs;
    [FieldOffset(66)]
    public ushort SegSs;
    [FieldOffset(68)]
    public uint EFlags;

    [FieldOffset(72)]
    public ulong Dr0;
    [FieldOffset(80)]
    public ulong Dr1;
    [FieldOffset(88)]
    public ulong Dr2;
    [FieldOffset(96)]
    public ulong Dr3;
    [FieldOffset(104)]
    public ulong Dr6;
    [FieldOffset(112)]
    public ulong Dr7;

    [FieldOffset(120)]
    public ulong Rax;
    [FieldOffset(128)]
    public ulong Rcx;
    [FieldOffset(136)]
    public ulong Rdx;
    [FieldOffset(144)]
    public ulong Rbx;
    [FieldOffset(152)]
    public ulong Rsp;
    [FieldOffset(160)]
    public ulong Rbp;
    [FieldOffset(168)]
    public ulong Rsi;
    [FieldOffset(176)]
    public ulong Rdi;
    [FieldOffset(184)]
    public ulong R8;
    [FieldOffset(192)]
    public ulong R9;
    [FieldOffset(200)]
    public ulong R10;
    [FieldOffset(208)]
    public ulong R11;
    [FieldOffset(216)]
    public ulong R12;
    [FieldOffset(224)]
    public ulong R13;
    [FieldOffset(232)]
    public ulong R14;
    [FieldOffset(240)]
    public ulong R15;
    [FieldOffset(248)]
    public ulong Rip;

    /// <summary>
    /// Declared as an 8-byte ulong at offset 256 although the next field starts at 288. Only the
    /// first 8 bytes of this area can be read as a field; the rest stays in the struct because of
    /// the explicit offsets and Size.
    /// </summary>
    [FieldOffset(256)]
    public ulong FltSave;
    [FieldOffset(288)]
    public ulong Legacy;
    /// <summary>
    /// The XMM slots are 16 bytes apart, but each is exposed as a ulong, so only the low 64 bits of
    /// each register can be read.
    /// </summary>
    [FieldOffset(416)]
    public ulong Xmm0;
    [FieldOffset(432)]
    public ulong Xmm1;
    [FieldOffset(448)]
    public ulong Xmm2;
    [FieldOffset(464)]
    public ulong Xmm3;
    [FieldOffset(480)]
    public ulong Xmm4;
    [FieldOffset(496)]
    public ulong Xmm5;
    [FieldOffset(512)]
    public ulong Xmm6;
    [FieldOffset(528)]
    public ulong Xmm7;
    [FieldOffset(544)]
    public ulong Xmm8;
    [FieldOffset(560)]
    public ulong Xmm9;
    [FieldOffset(576)]
    public ulong Xmm10;
    [FieldOffset(592)]
    public ulong Xmm11;
    [FieldOffset(608)]
    public ulong Xmm12;
    [FieldOffset(624)]
    public ulong Xmm13;
    [FieldOffset(640)]
    public ulong Xmm14;
    [FieldOffset(656)]
    public ulong Xmm15;

    /// <summary>
    /// VectorRegister starts an area that runs up to 1184; like FltSave, only its first 8 bytes are
    /// exposed.
    /// </summary>
    [FieldOffset(768)]
    public ulong VectorRegister;
    [FieldOffset(1184)]
    public ulong VectorControl;

    [FieldOffset(1192)]
    public ulong DebugControl;
    [FieldOffset(1200)]
    public ulong LastBranchToRip;
    [FieldOffset(1208)]
    public ulong LastBranchFromRip;
    [FieldOffset(1216)]
    public ulong LastExceptionToRip;
    /// <summary>
    /// Ends at 1224 + 8 = 1232, which matches the declared Size.
    /// </summary>
    [FieldOffset(1224)]
    public ulong LastExceptionFromRip;
}
