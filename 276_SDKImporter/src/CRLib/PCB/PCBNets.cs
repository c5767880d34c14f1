/*
 * Nets with their attributes and board pins, kept in a dictionary keyed by net name.
 */
using System;
using System.Collections.Generic;

namespace CRLib.PCB
{
    class PCBNet : PCBObject
    {
        public PCBNet(string name)
        {
            Pins = new PCBBoardPinList();
            Name = name;
        }

        //
        public string Name { get; set; }

        public NetType Type { get; set; } // 'Net_type' attribute

        public NetLockMode LockMode { get; set; } // 'Lock_Mode' attribute

        public int? Pen { get; set; } // 'Pen' attribute

        public bool? DrawRatsNest { get; set; } // 'Draw_RatsNest' attribute

        public bool? RebuildRatsNest { get; set; } // 'Rebuild_RatsNest' attribute

        //
        // queries
        //

        public PCBBoardPinList Pins { get; private set; }
    }

    class PCBNetList : Dictionary<string, PCBNet>
    {
        //
        // queries
        //

        // search

        public PCBNet FindNetByName(string name)
        {
            // Returns null when no net has this name.
            if (TryGetValue(name, out PCBNet net))
                return net;
            else
                return null;
        }

        // modifications

        public PCBNet Add(string name)
        {
            // Unlike the net group lists, a repeated name throws ArgumentException from the
            // dictionary, so check FindNetByName first.
            PCBNet net = new PCBNet(name);
            base.Add(name, net);
            return net;
        }
    }
}
