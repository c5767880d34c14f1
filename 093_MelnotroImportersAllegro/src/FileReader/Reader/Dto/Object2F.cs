/*
 * Reads a short record of two ints around one object id, then builds a board PadStack that none of
 * those fields feed. CreateObject registers under ObjectId a PadStack with an empty name and
 * PadStackUsage.None. It also gets a PadLayerInfo of SymbolType.None with zero sizes, and empty
 * mask and design layer lists.
 */
using B1 = Melnotro.Importers.Allegro.FileReader.BoardData.PadStack;
using L1 = Melnotro.Importers.Allegro.FileReader.BoardData.PadLayerInfo;
using Melnotro.Importers.Allegro.FileReader.BoardData;
using System.Linq;
using Melnotro.Importers.Allegro.FileReader.Reader;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    // Maybe PAD stack
    internal class Object2F : BaseLinkedParentObject
    {
        private int unk1;
        private uint obj3;
        private int unk2;
        private int unk3;
        
        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);
            unk1 = state.ReadUnknown(AlgVersion.V163);
            obj3 = state.ReadObjectId(AlgVersion.V163);

            unk2 = state.ReadUnknown(AlgVersion.V163);
            unk3 = state.ReadUnknown(AlgVersion.V163);
        }

        public override object CreateObject(BuildState state)
        {
            // Both symbol types are None and every size is zero, so this layer carries no
            // geometry.
            var layer = new L1(SymbolType.None, SymbolType.None, 0, 0, 0, default(Corners), 0, 0, 0, string.Empty, null);

            return state.RegisterObject(ObjectId, new Melnotro.Importers.Allegro.FileReader.BoardData.PadStack("", PadStackUsage.None, new (), 1, 2, true, layer, null, null, Enumerable.Empty<BoardData.PadMaskLayer>().ToList(), Enumerable.Empty<BoardData.PadDesignLayer>().ToList()));
        }
    }
}
