/*
 * Pairs a PCB net class with a net name string.
 */
using KiCadLib.PCB;

namespace KiCadLib
{
    class NetClassPattern
    {
        public PCBNetClass NetClass { get; set; }
        public string      NetName  { get; set; }
    }
}
