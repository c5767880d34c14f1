/*
 * Parses a net record and builds a board net whose items come from the link chain headed by
 * netObjectLink. Build goes through GetOrCreateObject, which leads to CreateObject, and adds the
 * result to state.Nets only when it is not null.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Reader;
using BN = Melnotro.Importers.Allegro.FileReader.BoardData.Net;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class Net : BaseObject
    {
        public uint NextObj { get; private set; }
        private string name;
        private int unknown1;
        private uint netType;
        private int unknown3;
        private uint netObjectLink;
        private uint obj3;
        public uint FirstProp { get; private set; }
        private uint obj5;
        private uint obj6;
        private uint obj7;
        private uint obj8;

        public override void Read(ReadState state, uint tagData)
        {
            // Each read takes the next field in stream order. Every read must stay, even for a
            // value kept nowhere, or later fields shift; the last value is read and discarded.
            base.Read(state, tagData);
            NextObj = state.ReadObjectId(AlgVersion.V163);
            name = state.ReadName(AlgVersion.V163);
            unknown1 = state.ReadUnknown(AlgVersion.V163);
            netType = state.ReadUInt32(AlgVersion.V163);
            unknown3 = state.ReadUnknown(AlgVersion.V172);
            netObjectLink = state.ReadObjectId(AlgVersion.V163);
            obj3 = state.ReadObjectId(AlgVersion.V163);
            FirstProp = state.ReadObjectId(AlgVersion.V163);
            obj5 = state.ReadObjectId(AlgVersion.V163);
            obj6 = state.ReadObjectId(AlgVersion.V163);
            obj7 = state.ReadObjectId(AlgVersion.V163);
            obj8 = state.ReadObjectId(AlgVersion.V163);
            state.ReadUnknown(AlgVersion.V163);
        }

        public override void Build(BuildState state)
        {
            var net = state.GetOrCreateObject<BN>(this);
            if (net != null)
            {
                state.Nets.Add(net);
            }
        }

        public override object CreateObject(BuildState state)
        {
            // The net is registered under ObjectId before its items are built. The links built
            // from netObjectLink look up their owning net with GetOrCreateObject on their parent
            // id, as NetObjectLink.CreateObject does.
            var net = state.RegisterObject(ObjectId, new BN(name, netType));

            // Net items are all objects linked from the NetObjectLink object (netObjectLink).
            var items = state.BuildNetObjects(netObjectLink, ObjectId);
            net.NetObjects = items;

            return net;
        }
    }
}
