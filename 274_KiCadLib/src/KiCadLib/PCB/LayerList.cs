/*
 * Maps layer names to PCB layers and counts how many layers of each layer class have been added.
 * Add stores a layer under its Name and raises the count for that layer's class. The counts
 * reflect only layers added through this Add, not through the indexer or the base dictionary's
 * Add.
 */
using System;
using System.Collections.Generic;
using SDKImporter.KiCad;

namespace KiCadLib.PCB
{
    internal class LayerList : Dictionary<String, PCBLayer>
    {
        private Dictionary<LayerClass, int> layerCounts = new Dictionary<LayerClass,int>();

        public new void Add(PCBLayer layer)
        {
            // Layers are keyed by Name, not FullName. A second layer with the same Name throws
            // ArgumentException before its class is counted.
            base.Add(layer.Name, layer);
            IncLayerCount(PCBLayer.GetLayerClass(layer));
        }

        public PCBLayer FindByName(string fullName)
        {
            PCBLayer result = null;
            if ( TryGetValue(fullName, out result))
                return result;
            return null;
        }

        public PCBLayer GetByName(String name)
        {
            return FindByName(name);
        }

        private void IncLayerCount(LayerClass layerClass)
        {
            int layerCount = 0;
            // For a class seen for the first time, layerCount stays 0 here, so the stored count
            // becomes 1.
            layerCounts.TryGetValue(layerClass, out layerCount);
            layerCount++;
            layerCounts[layerClass] = layerCount;
        }

        public int GetCount(LayerClass layerClass)
        {
            int layerCount = 0;
            if (layerCounts.TryGetValue(layerClass, out layerCount))
                return layerCount;
            else
                return 0;
        }
    }
}
