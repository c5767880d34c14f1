/*
 * Value-type key made of a layer kind and a layer id, convertible to the PCB's gap-by-layer key.
 */
using RT_PCB;
using Basic;
using TeldeZa.Helpers;

namespace TeldeZa.Contracts.Serialization
{
    public struct ClearanceLayerKey
    {
        public ClearanceLayerKey(TGapByLayerLayerEnum layerType, uint layerId)
        {
            LayerType = layerType;
            LayerId = layerId;
        }

        public TGapByLayerLayerEnum LayerType { get; set; }

        public uint LayerId { get; set; }

        /// <summary>
        /// Builds a new key whose layer object has only ID set, taken from LayerId.
        /// </summary>
        public TGapByLayerInfoKey AsGapByLayer()
        {
            return new TGapByLayerInfoKey
            {
                LayerType = LayerType,
                Layer = new TV7_Layer
                {
                    ID = LayerId
                }
            };
        }

        public override string ToString()
        {
            // Builds a temporary layer from the id so its short text form can be printed after the
            // enum name and in quotes.
            TV7_Layer layer = new TV7_Layer { ID = LayerId };
            return $"{LayerType} \"{layer.ToStringShort()}\"";
        }
    }
}
