/*
 * Reads a record of five object ids, the fifth tagged V165, then a trailing V174 value that is
 * discarded. Only Read is overridden, so the class just advances the stream past the record.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class Object12 : BaseObject
    {
        private uint obj1;
        private uint obj2;
        private uint obj3;
        private uint obj4;

        private uint obj5;

        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);
            obj1 = state.ReadObjectId(AlgVersion.V163);
            obj2 = state.ReadObjectId(AlgVersion.V163);
            obj3 = state.ReadObjectId(AlgVersion.V163);
            obj4 = state.ReadObjectId(AlgVersion.V163);

            // >= 165
            obj5 = state.ReadObjectId(AlgVersion.V165);

            state.ReadUnknown(AlgVersion.V174);
        }
    }
}
