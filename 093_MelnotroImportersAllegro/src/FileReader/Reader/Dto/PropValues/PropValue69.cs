/*
 * Reads the common property header through the base class, then one double for the version range
 * V163 to V241, and keeps it in a private field.
 */
using Melnotro.Importers.Allegro.FileReader.Common;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto.PropValues
{
    internal class PropValue69 : PropValue
    {
        private double value;

        public override void Read(ReadState state, uint propType, uint propLen)
        {
            base.Read(state, propType, propLen);
            value = state.ReadDouble(AlgVersion.V163, AlgVersion.V241);
        }
    }
}
