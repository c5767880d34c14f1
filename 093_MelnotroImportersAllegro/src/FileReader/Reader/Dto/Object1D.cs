/*
 * Reads a header with an optional name and a packed objectTag, then skips the variable-length body
 * that objectTag describes.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class Object1D : BaseObject
    {
        private uint nextObject;
        private string name;
        private int unknown1;
        private int unknown2;

        private uint objectTag;

        // Prior to 172
        private DWord unknown16;
        
        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);
            nextObject = state.ReadObjectId(AlgVersion.V163);
            // V172 or above stores a name here; older files hold a DWord in the same place.
            if (state.V172OrAbove)
            {
                name = state.ReadName(AlgVersion.V163);
            }
            else
            {
                unknown16 = state.ReadDWord(AlgVersion.V163);
            }

            unknown1 = state.ReadUnknown(AlgVersion.V163);
            objectTag = state.ReadUInt32(AlgVersion.V163);
            unknown2 = state.ReadUnknown(AlgVersion.V172);

            // objectTag packs two counts. The high 16 bits count sub-entries of 14 ints, and the
            // low 16 bits count blocks of 64 ints. For example, 0x00020003 skips 2 × 14 = 28 ints,
            // then 3 × 64 = 192 ints.
            int subEntries = (int)(objectTag >> 16);
            for (int i = 0; i < subEntries; i++)
            {
                state.SkipInts(14);
            }

            int skip = (int)(objectTag & 0xFFFF);
            state.SkipInts(64 * skip);
        }
    }
}
