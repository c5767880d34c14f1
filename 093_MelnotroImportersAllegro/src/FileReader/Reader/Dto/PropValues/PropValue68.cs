/*
 * Reads the common property header, then a string whose length is propLen cast to int, and exposes
 * it through Value. The string length therefore comes from the header, not from the payload.
 */
using Melnotro.Importers.Allegro.FileReader.Common;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto.PropValues
{
    internal class PropValue68 : PropValue
    {
        public string Value { get; private set; }

        public override void Read(ReadState state, uint propType, uint propLen)
        {
            base.Read(state, propType, propLen);
            Value = state.ReadString((int)propLen, AlgVersion.V163, AlgVersion.V241);
        }
    }
}
