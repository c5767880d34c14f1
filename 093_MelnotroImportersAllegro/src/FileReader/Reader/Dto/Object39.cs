/*
 * Reads seven object ids and four int values after the linked-parent base fields, all tagged V163,
 * and keeps them without building a board object.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class Object39 : BaseLinkedParentObject
    {
        private uint obj3;
        private uint obj4;
        private uint obj5;
        private uint obj6;
        private uint obj7;
        private uint obj8;
        private uint obj9;
        private int unknown1;
        private int unknown2;
        private int unknown3;
        private int unknown4;

        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);
            // The ids come before the ints in the record layout. Every field is read so that the
            // stream lands on the next record.
            obj3 = state.ReadObjectId(AlgVersion.V163);
            obj4 = state.ReadObjectId(AlgVersion.V163);
            obj5 = state.ReadObjectId(AlgVersion.V163);
            obj6 = state.ReadObjectId(AlgVersion.V163);
            obj7 = state.ReadObjectId(AlgVersion.V163);
            obj8 = state.ReadObjectId(AlgVersion.V163);
            obj9 = state.ReadObjectId(AlgVersion.V163);
            unknown1 = state.ReadUnknown(AlgVersion.V163);
            unknown2 = state.ReadUnknown(AlgVersion.V163);
            unknown3 = state.ReadUnknown(AlgVersion.V163);
            unknown4 = state.ReadUnknown(AlgVersion.V163);
        }
    }
}
