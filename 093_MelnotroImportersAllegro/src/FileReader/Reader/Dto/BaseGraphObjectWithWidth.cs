/*
 * Adds a line width, read as a signed 32-bit value after all fields of the graph-object chain, and
 * exposes it to subclasses, which pass it on when they create board objects.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Common;
using static Melnotro.Importers.Allegro.FileReader.Reader.Dto.AlgVersion;
using Point = Melnotro.Importers.Allegro.FileReader.BoardData.Point;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class BaseGraphObjectWithWidth : BaseGraphObject
    {
        protected int LineWidth { get; private set; }

        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);

            LineWidth = state.ReadInt32();
        }
    }
}
