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
        /// Example: raw_bytes 0x0A13 gives cbProlog 0x13, cbRegs 2, fHasSEH 1, fUseBP 0 and cbFrame
        /// 0.
        /// </summary>
        public int cbProlog { get { return (raw_bytes & 0x00ff); } }
        public int cbRegs { get { return (raw_bytes & 0x0700) >> 8; } }
        public int fHasSEH { get { return (raw_bytes & 0x0800) >> 11; } }
        public int fUseBP { get { return (raw_bytes & 0x1000) >> 12; } }
        public int reserved { get { return (raw_bytes & 0x2000) >> 13; } }
        public int cbFrame { get { return (raw_bytes & 0xc000) >> 14; } }
    }
}
