/*
 * Reads only the common property header through the base class and adds no payload of its own.
 */
namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto.PropValues
{
    internal class PropValue65 : PropValue
    {
        public override void Read(ReadState state, uint propType, uint propLen)
        {
            base.Read(state, propType, propLen);
        }
    }
}
