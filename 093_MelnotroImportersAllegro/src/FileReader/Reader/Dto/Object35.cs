/*
 * Reads a record of one object id, four strings and seventeen int values, and keeps them in the
 * DTO without building a board object.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class Object35 : BaseObject
    {
        private uint nextObj;
        private int unknown1;
        private string log1;
        private int unknown2;
        private int unknown3;
        private int unknown4;
        private int unknown5;
        private int unknown6;
        private int unknown7;
        private int unknown8;
        private string log2;
        private int unknown9;
        private int unknown10;
        private string log3;
        private int unknown11;
        private int unknown12;
        private int unknown13;
        private string log4;
        private int unknown14;
        private int unknown15;
        private int unknown16;
        private int unknown17;
        public override void Read(ReadState state, uint tagData)
        {
            // Unlike the other records, these fields are read before base.Read, which runs last.
            // The base fields are therefore taken from the bytes after these, and moving the call
            // would change which bytes every field receives.
            nextObj = state.ReadObjectId(AlgVersion.V163);
            unknown1 = state.ReadUnknown(AlgVersion.V163);
            // The strings use the ReadString overload without a length, unlike the fixed
            // 20-character read in Object38 and the counted read in Object1E.
            log1 = state.ReadString(AlgVersion.V163);
            unknown2 = state.ReadUnknown(AlgVersion.V163);
            unknown3 = state.ReadUnknown(AlgVersion.V163);
            unknown4 = state.ReadUnknown(AlgVersion.V163);
            unknown5 = state.ReadUnknown(AlgVersion.V163);
            unknown6 = state.ReadUnknown(AlgVersion.V163);
            unknown7 = state.ReadUnknown(AlgVersion.V163);
            unknown8 = state.ReadUnknown(AlgVersion.V163);
            log2 = state.ReadString(AlgVersion.V163);
            unknown9 = state.ReadUnknown(AlgVersion.V163);
            unknown10 = state.ReadUnknown(AlgVersion.V163);
            log3 = state.ReadString(AlgVersion.V163);
            unknown11 = state.ReadUnknown(AlgVersion.V163);
            unknown12 = state.ReadUnknown(AlgVersion.V163);
            unknown13 = state.ReadUnknown(AlgVersion.V163);
            log4 = state.ReadString(AlgVersion.V163);
            unknown14 = state.ReadUnknown(AlgVersion.V163);
            unknown15 = state.ReadUnknown(AlgVersion.V163);
            unknown16 = state.ReadUnknown(AlgVersion.V163);
            unknown17 = state.ReadUnknown(AlgVersion.V163);
            // Because this call comes last, any state the base read sets exists only after every
            // field above has been read.
            base.Read(state, tagData);
        }
    }
}
