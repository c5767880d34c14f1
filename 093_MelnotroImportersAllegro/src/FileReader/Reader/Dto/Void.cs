/*
 * Reads a record of five object ids, where obj4 exists only from V172, in layout order so the
 * stream ends past the record. CreateObject builds from graphObj alone.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;
using GraphObject = Melnotro.Importers.Allegro.FileReader.BoardData.GraphObject;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class Void : BaseLinkedParentObject
    {
        private uint obj3;
        private uint obj4;
        private uint graphObj;
        private uint obj6;
        private uint obj7;

        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);

            obj3 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
            obj4 = state.ReadObjectId(AlgVersion.V172, AlgVersion.V241);
            graphObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
            obj6 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
            obj7 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        }

        public override object CreateObject(BuildState state)
        {
            // Passes graphObj and this object's id to BuildChain, wraps the resulting GraphObject
            // with TagData in a BoardData.Void, and registers that under ObjectId.
            GraphObject element = state.BuildChain<GraphObject>(graphObj, ObjectId);
            return state.RegisterObject(ObjectId, new BoardData.Void(element, TagData));
        }
    }
}
