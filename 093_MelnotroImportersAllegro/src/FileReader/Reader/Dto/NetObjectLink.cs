/*
 * Parses a link record that holds one linked object id, and builds a board NetObjectLink tied to
 * the net named by its parent id.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Reader;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class NetObjectLink : BaseLinkedParentObject
    {
        public uint LinkedObj { get; private set; }

        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);
            LinkedObj = state.ReadObjectId(AlgVersion.V163);
            state.ReadUnknown(AlgVersion.V174);
        }

        public override object CreateObject(BuildState state)
        {
            var links = state.RegisterObject(ObjectId, new Melnotro.Importers.Allegro.FileReader.BoardData.NetObjectLink());

            // ParentObj comes from the base class, and the net is fetched or created through the
            // shared build state.
            links.Net = state.GetOrCreateObject<BoardData.Net>(ParentObj);

            return links;
        }
    }
}
