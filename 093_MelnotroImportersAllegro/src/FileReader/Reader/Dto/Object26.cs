/*
 * Reads three object ids, then one value tagged V172 and one tagged V174, and stores them all
 * without building a board object.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class Object26 : BaseObject
    {
        private uint obj1;
        private uint obj2;
        private uint obj3;
        private int unknown1;

        private int unknown2;

        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);
            obj1 = state.ReadObjectId(AlgVersion.V163);
            obj2 = state.ReadObjectId(AlgVersion.V163);
            obj3 = state.ReadObjectId(AlgVersion.V163);

            // The V172 value comes before the V174 one, and that order must be kept.
            unknown1 = state.ReadUnknown(AlgVersion.V172);

            unknown2 = state.ReadUnknown(AlgVersion.V174);
        }
    }
}
