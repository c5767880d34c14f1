/*
 * Board layer kinds. A non-conductive layer may have its type set only once and remembers which
 * conductive layers refer to it. LayerRefer is the link a conductive layer keeps to a
 * non-conductive one and registers itself when a layer is assigned. ReferList turns the types of
 * its links into one caption.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common = SDKImporter.Common;
using Zuken = SDKImporter.Zuken;

namespace CRLib.PCB
{
    abstract class PCBBoardLayer : PCBLayer
    {
        public PCBBoardLayer(string name)
            : base(name)
        {}
    }

    class PCBNonConductiveLayer : PCBBoardLayer
    {
        private NonConductiveLayerType layerType;

        public PCBNonConductiveLayer(string name)
            : base(name)
        {
            ReferedConductiveLayers = new HashSet<PCBConductiveLayer>();
        }

        public override string Caption
        {
            // While the type is still UNKNOWN, the caption lists the referring conductive layers
            // by their full names, joined with ";".
            get
            {
                // Layer type might have been changed since adding conductive layer reference.
                // You should fully undertand that Layer type is updated at the end of import
                if (LayerType != NonConductiveLayerType.UNKNOWN)
                    return Common.EnumUtils.Caption(LayerClass) + " '" + Name + "' (" + Common.EnumUtils.Caption(LayerType) + ")";
                else
                    return Common.EnumUtils.Caption(LayerClass) + " '" + Name + "' (" + string.Join(";", ReferedConductiveLayers) + ")";
            }
        }

        public NonConductiveLayerType LayerType
        {
            get
            {
                return layerType;
            }
            set
            {
                // Write-once: the first value sticks, setting the same value again is accepted,
                // and a different value throws; assigning UNKNOWN while still UNKNOWN changes
                // nothing.
                if (layerType == NonConductiveLayerType.UNKNOWN)
                {
                    layerType = value;
                }
                else if (layerType != value)
                {
                    throw new Zuken.ZukenException("NonConductiveLayer Type already initialized: " + Name);
                }
            }
        }

        public HashSet<PCBConductiveLayer> ReferedConductiveLayers { get; private set; }

        public PCBFootprintLayer FootprintLayer { get; set; }

        public bool IsRestrictedArea()
        {
            // A known type decides by the five prohibit kinds; while the type is UNKNOWN, the
            // result falls back to whether the linked footprint layer is a PROHIBIT layer, and is
            // false when none is linked.
            if (LayerType != NonConductiveLayerType.UNKNOWN)
                return LayerType == NonConductiveLayerType.ONLYWIRE_PROHIBIT || LayerType == NonConductiveLayerType.PLACEMENT_PROHIBIT || LayerType == NonConductiveLayerType.VIA_PROHIBIT || LayerType == NonConductiveLayerType.VIAHOLE_PROHIBIT || LayerType == NonConductiveLayerType.WIRE_PROHIBIT;
            else
                return FootprintLayer != null && FootprintLayer.LayerType == FootprintLayerType.PROHIBIT;
        }
    }

    class LayerRefer
    {
        /// <summary>
        /// The conductive layer that owns this link; it is fixed at construction and added to each
        /// non-conductive layer assigned.
        /// </summary>
        private readonly PCBConductiveLayer conductiveLayer;

        private PCBNonConductiveLayer layer;

        private NonConductiveLayerType layerType;

        public PCBNonConductiveLayer Layer
        {
            get
            {
                return layer;
            }
            set
            {
                // The owning conductive layer is added to the new layer's set, where a repeat is
                // ignored; reassigning does not remove it from a previous layer.
                layer = value;
                if (layer != null)
                    layer.ReferedConductiveLayers.Add(conductiveLayer);
            }
        }

        /// <summary>
        /// Kept apart from the referred layer's own LayerType; nothing here keeps the two in step.
        /// </summary>
        public NonConductiveLayerType LayerType
        {
            get
            {
                return layerType;
            }
            set
            {
                layerType = value;
            }
        }

        public int? UserDefType { get; set; }

        public LayerRefer(PCBConductiveLayer layer)
        {
            conductiveLayer = layer;
        }
    }

    class ReferList : List<LayerRefer>
    {
        //
        // queries
        //

        public string LayerTypeCaptions()
        {
            // Collects the distinct types of all links, so links of types A, B, A yield the
            // captions of A and B once each.
            HashSet<NonConductiveLayerType> types = new HashSet<NonConductiveLayerType>();

            // create set of types
            foreach (LayerRefer refer in this)
            {
                if (!types.Contains(refer.LayerType))
                    types.Add(refer.LayerType);
            }

            // make string from a set:
            string types_names = string.Empty;
            // Captions are joined with ";" in the set's enumeration order.
            foreach (NonConductiveLayerType type in types)
            {
                if (types_names != string.Empty)
                    types_names += ";";

                types_names += Common.EnumUtils.Caption(type);
            }

            // An empty list yields the UNKNOWN caption instead of an empty string.
            if (types_names == string.Empty)
                types_names = Common.EnumUtils.Caption(NonConductiveLayerType.UNKNOWN);

            return types_names;
        }
    }
}
