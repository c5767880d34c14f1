/*
 * Parses a net pin record: object ids for its component, pin, reference designator, text and
 * connection, plus a bounding box. CreateObject resolves those ids through the build state and
 * registers a board NetPin. It then attaches the pin's parent link and placed component, and
 * finally passes the DTO itself to RegisterConnectionSource. The three Get methods expose the
 * secondary chain and the connection id for that later step.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Reader;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class NetPin : BaseLinkedParentObject, ISecondaryLink, IConnectionSource
    {
        private uint obj3;
        private uint obj4;

        private uint secondaryNext;

        private uint placedComponentObj;
        private uint connectionObj;
        private uint placedPinObj;

        private uint obj9;
        private uint obj10;

        private uint pinNumberObj;

        private uint obj12;

        private uint refIdObj;

        private uint textObj;
        private int unknown1;

        private BoardData.Point lowerPoint;
        private BoardData.Point upperPoint;

        /// <summary>
        /// Returns secondaryNext rather than a primary next id, so anything walking secondary links
        /// follows this chain.
        /// </summary>
        public uint GetNextObj()
        {
            return secondaryNext;
        }

        public uint GetObjectId()
        {
            return ObjectId;
        }

        /// <summary>
        /// The connection id is only read and exposed here; this class never resolves it.
        /// </summary>
        public uint GetConnectionObj()
        {
            return connectionObj;
        }

        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);
            obj3 = state.ReadObjectId(AlgVersion.V163);
            // >= 172
            obj4 = state.ReadObjectId(AlgVersion.V172);

            secondaryNext = state.ReadObjectId(AlgVersion.V163);

            placedComponentObj = state.ReadObjectId(AlgVersion.V163);
            connectionObj = state.ReadObjectId(AlgVersion.V163);
            placedPinObj = state.ReadObjectId(AlgVersion.V163);
            
            obj9 = state.ReadObjectId(AlgVersion.V163);
            obj10 = state.ReadObjectId(AlgVersion.V163);

            pinNumberObj = state.ReadObjectId(AlgVersion.V163);

            // >= 172
            obj12 = state.ReadObjectId(AlgVersion.V172);
            
            refIdObj = state.ReadObjectId(AlgVersion.V163);
            textObj = state.ReadObjectId(AlgVersion.V163);
            
            unknown1 = state.ReadUnknown(AlgVersion.V163);
            
            lowerPoint = state.ReadPoint(AlgVersion.V163);
            upperPoint = state.ReadPoint(AlgVersion.V163);
        }

        public override object CreateObject(BuildState state)
        {
            // V172 or above stores a direct reference designator id. Older files resolve refIdObj
            // as a chain of NetPin records, each giving the next id through its own refIdObj.
            var refNo = state.V172OrAbove ?
                state.GetOrCreateObjectOptional<BoardData.RefDes>(refIdObj) :
                state.GetOrCreateObjectByChain<NetPin, RefDes, BoardData.RefDes>(refIdObj, np => np.refIdObj);
            var pinNo = state.GetOrCreateObjectOptional<BoardData.PinNumber>(pinNumberObj);
            var placedPin = state.GetOrCreateObjectOptional<BoardData.PlacedPin>(placedPinObj);
            
            // Text objects are built as a chain that starts at textObj, with this pin's ObjectId
            // passed along as the owner.
            var text = state.BuildChain<BoardData.GraphObject, Dto.Text, BoardData.Text>(textObj, ObjectId);

            var netPin = state.RegisterObject(ObjectId, new BoardData.NetPin(lowerPoint, upperPoint, refNo, pinNo, placedPin, text, TagData));

            netPin.Parent = state.GetOrCreateObjectOptional<BoardData.NetObjectLink>(ParentObj);
            netPin.PlacedComponent = state.GetOrCreateObjectOptional<BoardData.PlacedComponent>(placedComponentObj);

            // The DTO is registered here, not the board object, so whatever consumes it later
            // reads ids through GetConnectionObj and GetNextObj.
            state.RegisterConnectionSource(this);

            return netPin;
        }
    }
}
