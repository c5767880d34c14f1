/*
 * Reads a group block's count of object ids, checks the count against the remaining bytes, then
 * reads the ids into ObjectIds.
 */
using System.IO;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class SmallGroupBlock : BaseGroupBlock
    {
        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);

            state.ReadUnknown(AlgVersion.V174);
            
            int cnt = state.ReadInt32(AlgVersion.V163);
            // Each id takes 4 bytes, and the long cast keeps cnt × 4 from overflowing. For
            // example, cnt 1000 needs 4000 bytes left, or the read throws.
            if (cnt < 0 || (long)cnt * 4 > state.Stream.Length - state.Stream.Position)
            {
                throw new InvalidDataException("Object count exceeds the remaining data.");
            }
            ObjectIds = state.ReadObjectIds(cnt, AlgVersion.V163);
        }
    }
}
