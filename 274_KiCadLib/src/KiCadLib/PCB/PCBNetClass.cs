/*
 * Net class with a name, a caption, clearance, trace width, via and Uvia sizes, diff pair values,
 * and the ids of the nets it holds.
 */
using System.Collections.Generic;

namespace KiCadLib.PCB
{
    internal class PCBNetClass : PCBObject
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        /// <summary>
        /// This property is private, so the default flag can only be set through the constructor
        /// argument.
        /// </summary>
        bool Default { get; set; }
        public double ? Clearence { get; set; }
        public double ? TraceWidth { get; set; }
        public double ? ViaDia { get; set; }
        public double ? ViaDrill { get; set; }
        public double ? UviaDia { get; set; }
        public double ? UviaDrill { get; set; }
        public double ? DiffPairWidth { get; set; } // not supported yet
        public double ? DiffPairGap { get; set; } // not supported yet
        public   List< int > NetIds { get; set; }

        public PCBNetClass(string name, bool deflt = false)
        {
            NetIds = new List<int>();
            Default = deflt;
            Name = name;
        }
    }
}
