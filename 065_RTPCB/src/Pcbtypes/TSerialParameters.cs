/*
 * Serial port settings; four of its five fields are byte enums shown here, and Baud is a TBaud.
 */
using System.Runtime.InteropServices;

namespace Pcbtypes
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TSerialParameters
    {
        public TParity Parity;
        public TDataBits DataBits;
        public TStopBits StopBits;
        public TBaud Baud;
        public THandshaking HandShaking;
    }
}
