/*
 * Reads a fixed record of nine int values after the base fields, all tagged V163, and keeps them
 * in the DTO without building a board object.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class Object22 : BaseObject
    {
        private int unknown1;
        private int unknown2;
        private int unknown3;
        private int unknown4;
        private int unknown5;
        private int unknown6;
        private int unknown7;
        private int unknown8;
        private int unknown9;

        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);
            // These reads must stay in this number and order. Each one moves the stream on by one
            // field, so dropping one would misplace every following record.
            unknown1 = state.ReadUnknown(AlgVersion.V163);
            unknown2 = state.ReadUnknown(AlgVersion.V163);
            unknown3 = state.ReadUnknown(AlgVersion.V163);
            unknown4 = state.ReadUnknown(AlgVersion.V163);
            unknown5 = state.ReadUnknown(AlgVersion.V163);
            unknown6 = state.ReadUnknown(AlgVersion.V163);
            unknown7 = state.ReadUnknown(AlgVersion.V163);
            unknown8 = state.ReadUnknown(AlgVersion.V163);
            unknown9 = state.ReadUnknown(AlgVersion.V163);
        }
    }
}
