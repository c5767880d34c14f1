/*
 * Reads a fixed record of object ids and int values, and keeps them without building a board
 * object.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class Object23 : BaseObject
    {
        private uint obj1;

        private int unknown1;
        private int unknown2;

        private uint obj2;
        private uint obj3;
        private uint obj4;
        private uint obj5;

        private int unknown3;
        private int unknown4;
        private int unknown5;
        private int unknown6;

        private uint obj6;
        private uint obj7;
        private uint obj8;
        private uint obj9;
        private uint obj10;
        private uint obj11;
        private uint obj12;
        private uint obj13;

        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);
            // The layout is one id, two ints, four ids, four ints and eight ids, all tagged V163,
            // then a V174 value that is read and discarded.
            obj1 = state.ReadObjectId(AlgVersion.V163);

            // Values the class does not interpret are still read, so that the ids after them land
            // on the right bytes.
            unknown1 = state.ReadUnknown(AlgVersion.V163);
            unknown2 = state.ReadUnknown(AlgVersion.V163);

            obj2 = state.ReadObjectId(AlgVersion.V163);
            obj3 = state.ReadObjectId(AlgVersion.V163);
            obj4 = state.ReadObjectId(AlgVersion.V163);
            obj5 = state.ReadObjectId(AlgVersion.V163);

            unknown3 = state.ReadUnknown(AlgVersion.V163);
            unknown4 = state.ReadUnknown(AlgVersion.V163);
            unknown5 = state.ReadUnknown(AlgVersion.V163);
            unknown6 = state.ReadUnknown(AlgVersion.V163);

            obj6 = state.ReadObjectId(AlgVersion.V163);
            obj7 = state.ReadObjectId(AlgVersion.V163);
            obj8 = state.ReadObjectId(AlgVersion.V163);
            obj9 = state.ReadObjectId(AlgVersion.V163);
            obj10 = state.ReadObjectId(AlgVersion.V163);
            obj11 = state.ReadObjectId(AlgVersion.V163);
            obj12 = state.ReadObjectId(AlgVersion.V163);
            obj13 = state.ReadObjectId(AlgVersion.V163);

            // This trailing value is not stored, but the read must stay so the stream ends after
            // the record's last field.
            state.ReadUnknown(AlgVersion.V174);
        }
    }
}
