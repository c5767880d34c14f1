/*
 * Reads the common property header, then one 32-bit integer for the version range V163 to V241,
 * and exposes it through the read-only Value property.
 */
namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto.PropValues
{
    internal class PropValue66 : PropValue
    {
        public int Value { get; private set; }

        public override void Read(ReadState state, uint propType, uint propLen)
        {
            base.Read(state, propType, propLen);
            Value = state.ReadInt32(AlgVersion.V163, AlgVersion.V241);
        }
    }
}
