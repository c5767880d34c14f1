/*
 * Reads the common property header through the base class, then exactly propLen raw bytes into a
 * private array for the version range V163 to V241.
 */
using Melnotro.Importers.Allegro.FileReader.Common;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto.PropValues
{
    internal class PropValue6B : PropValue
    {
        private byte[] value;

        public override void Read(ReadState state, uint propType, uint propLen)
        {
            base.Read(state, propType, propLen);
            value = state.ReadBytes(propLen, AlgVersion.V163, AlgVersion.V241);
        }
    }
}
