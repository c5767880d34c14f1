/*
 * Plain data record holding a generation kind, two int counts and fourteen doubles. It is kept in
 * declared order with 8-byte packing so that it marshals with a fixed layout.
 */
using System.Runtime.InteropServices;

namespace BasicTypes
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TGenerationData
    {
        /// <summary>
        /// This field is one byte, so sequential layout pads after it: Cycles sits at offset 4,
        /// Samples at 8, and the first double at 16.
        /// </summary>
        public TGenerationType GenType;
        public int Cycles;
        public int Samples;
        public double Offset;
        public double Amplitude;
        public double Frequency;
        public double Delay;
        public double Damping;
        public double Phase;
        public double Initial;
        public double Pulse;
        public double PulseDelay;
        public double Rise;
        public double Fall;
        public double Width;
        public double Period;
        public double PulsePhase;
    }
}
