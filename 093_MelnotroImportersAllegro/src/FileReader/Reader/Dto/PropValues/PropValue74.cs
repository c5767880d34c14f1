/*
 * Reads the common property header, then one packed 32-bit size word, and then a byte block
 * followed by an integer block.
 */
using Melnotro.Importers.Allegro.FileReader.Common;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto.PropValues
{
    internal class PropValue74 : PropValue
    {
        private byte[] bytes;
        private int[] ints;

        public override void Read(ReadState state, uint propType, uint propLen)
        {
            base.Read(state, propType, propLen);
            uint size = state.ReadUInt32(AlgVersion.V163, AlgVersion.V241);
            // The upper 16 bits give the byte count and the lower 16 bits give the integer count.
            // For example, 0x00080002 reads 8 bytes and then 2 integers.
            uint byteCount = size >> 16;
            bytes = state.ReadBytes(byteCount, AlgVersion.V163, AlgVersion.V241);
            int intCount = (int)size & 0xFFFF;
            ints = state.ReadInts(intCount, AlgVersion.V163, AlgVersion.V241);
        }
    }
}
