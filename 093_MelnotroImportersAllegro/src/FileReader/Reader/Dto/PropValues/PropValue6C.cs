/*
 * Reads the common property header, then a 32-bit count, then that many integers. The count comes
 * from the payload itself, not from propLen, so the two can differ.
 */
using Melnotro.Importers.Allegro.FileReader.Common;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto.PropValues
{
    internal class PropValue6C : PropValue
    {
        private int[] value;

        public override void Read(ReadState state, uint propType, uint propLen)
        {
            base.Read(state, propType, propLen);
            int count = state.ReadInt32(AlgVersion.V163, AlgVersion.V241);
            value = state.ReadInts(count, AlgVersion.V163, AlgVersion.V241);
        }
    }
}
