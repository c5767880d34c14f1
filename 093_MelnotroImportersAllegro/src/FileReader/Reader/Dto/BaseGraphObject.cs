/*
 * Extends the linked-parent read with two fields that follow the parent id: a 32-bit line type,
 * then a value that is present only from V172 on.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;
using static Melnotro.Importers.Allegro.FileReader.Reader.Dto.AlgVersion;
using Point = Melnotro.Importers.Allegro.FileReader.BoardData.Point;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal abstract class BaseGraphObject : BaseLinkedParentObject
    {
        private uint lineType;
        private int unknown1;

        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);
            lineType = state.ReadUInt32();
            // Before V172 this consumes no bytes and yields 0, so older files stay aligned.
            unknown1 = state.ReadUnknown(V172);
        }
    }
}
