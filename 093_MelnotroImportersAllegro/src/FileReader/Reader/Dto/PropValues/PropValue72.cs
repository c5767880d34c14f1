/*
 * Reads the common property header, then a 32-bit word whose low 16 bits give the number of
 * integers that follow.
 */
using Melnotro.Importers.Allegro.FileReader.Common;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto.PropValues
{
    internal class PropValue72 : PropValue
    {
        private int[] ints;

        public override void Read(ReadState state, uint propType, uint propLen)
        {
            base.Read(state, propType, propLen);
            // The upper half is discarded. For example, 0x00030005 gives a count of 5.
            int count = (int)state.ReadUInt32(AlgVersion.V163, AlgVersion.V241) & 0xFFFF;
            ints = state.ReadInts(count, AlgVersion.V163, AlgVersion.V241);
        }
    }
}
