/*
 * Models a leader-style dimension whose bounds come from its leader text's begin and end points.
 */
namespace CRLib.PCB
{
    using CLib;

    internal class PCBDimLeader : PCBAbstractDimension
    {
        public PCBDimLeader(PCBLayer layer, int tag) : base(layer, tag)
        {
        }

        public LeaderText LeaderText { get; set; }

        public override CoordRect Rect()
        {
            // The text's own extent does not enter the bounds; LeaderText must be set before Rect
            // or ToString is called.
            return new VertexList { LeaderText.BeginPoint, LeaderText.EndPoint }.Rect();
        }

        public override string ToString()
        {
            return $"DimLeader '{LeaderText.Str.String}'";
        }
    }
}
