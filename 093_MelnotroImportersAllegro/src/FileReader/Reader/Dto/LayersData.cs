/*
 * Reads a block of layer entries, skipping empty slots, and later turns them into board layers
 * whose flags come from a class table. Read runs the base header first. It then parses entries
 * until count filled ones are read, and finally jumps the stream to the block's end, which it
 * works out from capacity. Build maps each parsed Layer through the subclasses of state.Classes[6]
 * and stores the ordered result in state.Layers, so Read must run before Build.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;
using System.Collections.Generic;
using System.Linq;
using B2 = Melnotro.Importers.Allegro.FileReader.BoardData.Layer;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class LayersData : BaseDesignData
    {
        public List<Layer> Layers { get; private set; }

        public override void Read(ReadState state, int capacity, int count, uint tagData)
        {
            Layers = new List<Layer>();

            // Taken before base.Read so that the final jump measures the whole block from its very
            // start, base header included.
            long startPosition = state.Stream.Position;

            base.Read(state, capacity, count, tagData);

            int num = 0;
            // Entry sizes are counted in 4-byte words, so the final jump is capacity × entrySize ×
            // 4 bytes. For example, capacity 10 on V231 or above gives 10 × 28 × 4 = 1120 bytes
            // from startPosition.
            int entrySize = state.V231OrAbove ? 28 : 27;
            int emptyEntrySkip = state.V231OrAbove ? 108 : 104;

            while (num < count)
            {
                uint magic = state.ReadUInt32(AlgVersion.V163);

                // A zero first word marks an empty slot. The rest of that entry is skipped and num
                // is not incremented, so count counts only filled entries.
                if (magic == 0)
                {
                    state.Stream.Position += emptyEntrySkip;
                    continue;
                }

                var layer = new Layer();
                layer.Read(state, magic, tagData);
                Layers.Add(layer);

                num++;
            }

            // Skip to the end of the data block
            state.Stream.Position = startPosition + (capacity * entrySize * 4);
        }

        public override void Build(BuildState state)
        {
            List<B2> layers = new List<B2>();

            var layerSubclasses = state.Classes[6];

            foreach (Layer layer in Layers)
            {
                string name = layer.Name;
                bool isMechanical = false;
                bool isDrillTool = false;
                bool hasPadName = true;
                bool isPlaneMixed = false;
                bool isLocalGround = false;

                // LayerId 255 skips the subclass lookup. The layer then keeps its own Name,
                // hasPadName stays true and the other flags stay false.
                if (layer.LayerId != 255)
                {
                    var subclass = layerSubclasses.SubClasses[layer.LayerId];

                    name = subclass.Name;
                    isMechanical = (subclass.Value1 & 0x80000) != 0;
                    isDrillTool = (subclass.Value1 & 0x100000) != 0;
                    // The test is inverted here: hasPadName is true when bit 0x800 is clear. For
                    // example, Value1 0x80200 gives isMechanical true, isPlaneMixed true and
                    // hasPadName true.
                    hasPadName = (subclass.Value1 & 0x800) == 0;
                    isPlaneMixed = (subclass.Value1 & 0x200) != 0;
                    isLocalGround = (subclass.Value1 & 0x400) != 0;
                }

                var layerDefinition = new Melnotro.Importers.Allegro.FileReader.BoardData.Layer((int)layer.InternalId, (int)layer.LayerId, name, isMechanical, isDrillTool, layer.LayerType, hasPadName, isPlaneMixed, isLocalGround, layer.IsEmbeddedPlane, layer.DielectricConst, layer.ElectricalConductivity, layer.MaterialName, layer.ThicknessInMils);
                layers.Add(layerDefinition);
            }

            // Layers are sorted by InternalLayerId, so the order of entries in the file does not
            // change the order of the result.
            state.Layers = new Melnotro.Importers.Allegro.FileReader.BoardData.Layers(layers.OrderBy(layer => layer.InternalLayerId));
        }
    }
}
