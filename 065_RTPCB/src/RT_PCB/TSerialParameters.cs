/*
 * Gathers the five serial port settings in one sequential struct whose field order sets its
 * layout.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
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
