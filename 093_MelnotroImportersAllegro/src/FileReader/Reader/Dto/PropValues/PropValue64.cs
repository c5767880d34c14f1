/*
 * Reads the common property header through the base class, then one 32-bit integer for the version
 * range V163 to V241, and keeps it in a private field.
 */
namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto.PropValues
{
    internal class PropValue64 : PropValue
    {
        private int value;

        public override void Read(ReadState state, uint propType, uint propLen)
        {
            base.Read(state, propType, propLen);
            value = state.ReadInt32(AlgVersion.V163, AlgVersion.V241);
        }
    }
}
