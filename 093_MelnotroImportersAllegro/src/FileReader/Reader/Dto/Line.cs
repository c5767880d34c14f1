/*
 * Reads a line segment's two end points after the width-bearing base fields, and turns them into a
 * board Line registered under ObjectId.
 */
using Melnotro.Importers.Allegro.FileReader.Reader;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class Line : BaseGraphObjectWithWidth
    {
        protected BoardData.Point LowerPoint { get; private set; }
        protected BoardData.Point UpperPoint { get; private set; }

        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);
            // The lower point is read before the upper one; swapping the two reads would swap the
            // ends of the line.
            LowerPoint = state.ReadPoint(AlgVersion.V163);
            UpperPoint = state.ReadPoint(AlgVersion.V163);
        }

        public override object CreateObject(BuildState state)
        {
            return state.RegisterObject(ObjectId, new BoardData.Line(LowerPoint, UpperPoint, LineWidth, TagData));
        }
    }
}
