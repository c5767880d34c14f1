/*
 * Reads a text block record: a parent object id, an origin, a packed length word and, from V174,
 * one extra unknown word, followed by the string that becomes Value.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Common;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class TextBlock : BaseObject
    {
        private uint parent;
        private Point origin;

        public string Value { get; private set; }

        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);
            
            parent = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);

            origin = state.ReadPoint(AlgVersion.V163, AlgVersion.V241);

            uint length_tmp = state.ReadUInt32(AlgVersion.V163, AlgVersion.V241);
            state.ReadUnknown(AlgVersion.V174, AlgVersion.V241);

            // The unsigned shift keeps only the upper 16 bits as the string length, without sign
            // extension. For example, 0x000C0000 gives 12.
            Value = state.ReadString((int)length_tmp >>> 16, AlgVersion.V163, AlgVersion.V241);
        }
    }
}
