/*
 * Shield variants of a line and a surface that add the name of a shield net and change only their
 * printed text.
 */
namespace CRLib.PCB
{
    class PCBShieldLine : PCBLine
    {
        public string ShieldNet { get; set; } // 'Shield_net' attribute

        public PCBShieldLine(PCBLayer layer, int tag)
            : base(layer, tag)
        {}

        public override string ToString()
        {
            // Prints 0 vertices when no line is set.
            return $"Shiled Line with {(Line != null ? Line.Vertices.Count : 0)} vertices";
        }
    }

    class PCBShieldSurface : PCBSurface
    {
        public string ShieldNet { get; set; } // 'Shield_net' attibute

        public PCBShieldSurface(PCBLayer layer, int tag)
            : base(layer, tag)
        {}

        public override string ToString()
        {
            // Counts the vertices of Surface.Shape, giving 0 when no surface is set.
            return $"Shield Surface with {(Surface != null ? Surface.Shape.Vertices.Count : 0)} vertices";
        }
    }
}
