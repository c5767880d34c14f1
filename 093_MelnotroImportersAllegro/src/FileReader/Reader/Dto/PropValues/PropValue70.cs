/*
 * Reads the common property header, checks propLen with Utils.CheckIsAligned, then reads a DWord
 * tag straight from the stream, without a version range.
 */
using System.IO;
using Melnotro.Importers.Allegro.FileReader.Common;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto.PropValues
{
    internal class PropValue70 : PropValue
    {
        private DWord tag;
        private int[] value;

        public override void Read(ReadState state, uint propType, uint propLen)
        {
            base.Read(state, propType, propLen);
            Utils.CheckIsAligned(propLen);

            tag = Utils.ReadDWord(state.Stream);
            // When tag.Hi is above 4, the count is the number of words left after the tag: propLen
            // 24 gives 24 / 4 - 1 = 5. Otherwise it is tag.Lo + 1.
            uint count = tag.Hi > 0x4 ? (propLen / 4) - 1 : (tag.Lo + 1);
            value = state.ReadInts((int)count, AlgVersion.V163, AlgVersion.V241);
        }
    }
}
