/*
 * Pad references placed on a layer, one kind for footprints and one for boards, which take their
 * extent from the footprint pad they point to.
 */
namespace CRLib.PCB
{
    abstract class PCBPadReference : PCBPrimitive
    {
        public PCBPadReference(PCBLayer layer, int tag)
            : base(layer, tag)
        { }

        // attributes and subitems

        public string Name { get; set; } // 'Ref' attribute

        public PCBFootprintPad FootprintPad { get; set; } // footprint pad with same name

        //
        // queries
        //

        public Pt Pt { get; set; } // item content

        public double? Angle { get; set; } // 'angle' attribute

        public override CoordRect Rect()
        {
            // The pad's area is rebuilt from its edges into a new rect, which is then offset by
            // the reference point, so Pt must be set whenever FootprintPad is.
            if (FootprintPad != null)
            {
                CoordRect rect = FootprintPad.Area;
                CoordRect result = new CoordRect(rect.Left, rect.Right, rect.Top, rect.Bottom);
                result.MoveBy(Pt.X, Pt.Y);
                return result;
            }
            else
            {
                // An unresolved pad gives an empty rect instead of failing.
                return new CoordRect();
            }
        }

        public override string ToString()
        {
            return $"Pad reference {Name}";
        }
    }

    class PCBFootprintFpad : PCBPadReference
    {
        public PCBFootprintFpad(PCBLayer layer, int tag)
            : base(layer, tag)
        {}
    }

    class PCBBoardPad : PCBPadReference
    {
        public PCBBoardPad(PCBLayer layer, int tag)
            : base(layer, tag)
        {
        }
    }
}
