/*
 * Parses a net point holding four object ids and an X/Y pair. Only the coordinates and TagData
 * reach the registered board NetPoint.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Reader;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class NetPoint : BaseLinkedParentObject
    {
        private uint obj3;
        private uint obj4;
        private double x;
        private double y;
        private uint obj5;
        private uint obj6;

        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);
            obj3 = state.ReadObjectId(AlgVersion.V163);
            obj4 = state.ReadObjectId(AlgVersion.V163);
            // The coordinates are read as doubles between the two pairs of ids; reading them at
            // any other place would shift all later fields.
            x = state.ReadCoord(AlgVersion.V163);
            y = state.ReadCoord(AlgVersion.V163);
            obj5 = state.ReadObjectId(AlgVersion.V163);
            obj6 = state.ReadObjectId(AlgVersion.V172);
        }

        public override object CreateObject(BuildState state)
        {
            return state.RegisterObject(ObjectId, new BoardData.NetPoint(x, y, TagData));
        }
    }
}
