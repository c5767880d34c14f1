/*
 * Reads a header with an optional name, a length and a packed objectTag, then skips the trailing
 * entries that objectTag counts.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class Object1F : BaseObject
    {
        private uint nextObject;
        private string name;
        private uint len;
        private int unknown1;

        private uint objectTag;
        private int unknown2;
        private int unknown3;

        // Prior to 172
        private DWord unknown16;

        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);

            nextObject = state.ReadObjectId(AlgVersion.V163);
            if (state.V172OrAbove)
            {
                name = state.ReadName(AlgVersion.V163);
            }
            else
            {
                unknown16 = state.ReadDWord(AlgVersion.V163);
            }

            len = state.ReadUInt32(AlgVersion.V163);
            unknown1 = state.ReadUnknown(AlgVersion.V163);

            objectTag = state.ReadUInt32(AlgVersion.V163);

            unknown2 = state.ReadUnknown(AlgVersion.V163);
            unknown3 = state.ReadUnknown(AlgVersion.V172);

            // Only the high 16 bits of objectTag count entries, each 96 ints on V174S29 or above
            // and 70 ints before. For example, 0x00030000 skips 288 or 210 ints; len plays no part
            // in the skip.
            int skip = (int)(objectTag >> 16);
            state.SkipInts((state.V174S29OrAbove ? 96 : 70) * skip);
        }
    }
}
