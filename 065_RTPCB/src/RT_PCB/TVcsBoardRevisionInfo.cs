using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// A board as stored in one VCS revision, with who made the revision, when, and in which
    /// lifecycle phase. DateTime is a Delphi TDateTime (days since 1899-12-30 as a double).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TVcsBoardRevisionInfo
    {
        [MarshalAs(UnmanagedType.Interface)]
        public IPCB_Board Board;
        [MarshalAs(UnmanagedType.BStr)]
        public string UserName;
        [MarshalAs(UnmanagedType.BStr)]
        public string Comment;
        public double DateTime;
        [MarshalAs(UnmanagedType.BStr)]
        public string LifeCyclePhase;
        [MarshalAs(UnmanagedType.BStr)]
        public string Revision;
    }
}
