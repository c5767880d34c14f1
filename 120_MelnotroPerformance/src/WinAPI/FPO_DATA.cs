namespace Melnotro.Performance.WinAPI
{
    /// <summary>
    /// Frame-pointer-omission record. The last 16 bits pack several bit fields that the properties
    /// below unpack.
    /// </summary>
    public struct FPO_DATA
    {
        public uint ulOffStart;     // offset 1st byte of function code
        public uint cbProcSize;     // # bytes in function
        public uint cdwLocals;      // # bytes in locals/4
        public ushort cdwParams;    // # bytes in params/4

        private ushort raw_bytes;

        /// <summary>
        /// Example: raw_bytes 0x0A13 gives cbProlog 0x0A, cbRegs 0, fHasSEH 1, fUseBP 0 and cbFrame
        /// 3.
        /// </summary>
        public int cbProlog { get { return (raw_bytes & 0xff00) >> 8; } }
        public int cbRegs { get { return (raw_bytes & 0x00e0) >> 5; } }
        public int fHasSEH { get { return (raw_bytes & 0x0010) >> 4; } }
        public int fUseBP { get { return (raw_bytes & 0x0008) >> 3; } }
        public int reserved { get { return (raw_bytes & 0x0004) >> 2; } }
        public int cbFrame { get { return (raw_bytes & 0x0003); } }
    }
}
