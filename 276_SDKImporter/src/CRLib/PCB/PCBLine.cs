/*
 * Line primitive that wraps a Line geometry with lock flags, a thermal flag and a message tag; its
 * extent is the line's own rect.
 */
namespace CRLib.PCB
{
    class PCBLine : PCBPrimitive
    {
        public PCBLine(PCBLayer layer, int tag)
            : base(layer, tag)
        {}

        public Line Line { get; set; }

        public bool? ThermalData { get; set; } // 'ThermalDataReload' attribute

        public bool? DeleteLock { get; set; } // 'Delete_Lock' attribute

        public bool? MoveLock { get; set; } // 'Move_Lock' attribute

        public string MsgTag { get; set; } // 'Msg_tag' attribute

        //
        // abstraction realization
        //

        public override CoordRect Rect()
        {
            return Line.Rect();
        }

        public override string ToString()
        {
            // Prints 0 vertices when no line is set.
            return $"Line with {((Line != null) ? Line.Vertices.Count : 0)} vertices";
        }
    }
}
