/*
 * Base for items placed on a layer, with a tag and a net reference; each subclass gives its own
 * extent and may add more used layers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CRLib.PCB
{
    abstract class PCBPrimitive : PCBObject
    {
        public PCBPrimitive(PCBLayer layer, int tag)
        {
            Layer = layer;
            Tag = tag;
        }

        // abstractions

        public abstract CoordRect Rect();

        //// properties

        public int Tag { get; set; } // 'Msg_tag' attribute

        public PCBLayer Layer { get; private set; }

        public string NetName { get; set; } // 'Ref_net' attribute

        /// <summary>
        /// Set apart from NetName, which holds the net's name as read.
        /// </summary>
        public PCBNet Net { get; set; } // 'Ref_net' attribute

        //
        // methods
        //

        public virtual void GetUsedLayers(HashSet<PCBLayer> layers)
        {
            // Adds the primitive's layer once and skips a null layer; holes call this and then add
            // their span's layers.
            if (Layer != null && !layers.Contains(Layer))
                layers.Add(Layer);
        }
    }

    class PCBPrimitiveList : List<PCBPrimitive>
    {
    }
}
