/*
 * Abstract base for drawable items: a layer, a tag, a net by name and by reference, a timestamp,
 * and an abstract bounding rectangle. By default a primitive reports only its own Layer as used,
 * and nothing when Layer is null.
 */
using System.Collections.Generic;

namespace KiCadLib.PCB
{
    internal abstract class PCBPrimitive : PCBObject
    {
        public int Tag { get; set; }
        public PCBLayer Layer { get; set; }
        public string NetName { get; set; }
        public PCBNet Net { get; set; }
        public abstract CoordRect Rect();
        public string TimeStamp { get; set; }

        protected PCBPrimitive(PCBLayer layer, int tag)
        {
            Layer = layer;
            Tag = tag;
        }

        public virtual void GetUsedLayers(HashSet<PCBLayer> layers)
        {
            if (Layer != null && !layers.Contains(Layer))
                layers.Add(Layer);
        }
    }
}
