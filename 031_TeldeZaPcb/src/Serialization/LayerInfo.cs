/*
 * A data record for one layer in serialized view information.
 */
namespace TeldeZa.Pcb.Serialization
{
    internal class LayerInfo
    //========================================================================================================
    {
        public int LayerId { get; set; }
        public int LayerKind { get; set; }

        /// <summary>
        /// Name used in search queries.
        /// </summary>
        public string SearchName { get; set; }

        public string LayerColor { get; set; }
        public int ReferenceLayerId { get; set; }
        public string Name { get; set; }
        public bool IsComparisonLayer { get; set; }
        public string ComparisonLayerKind { get; set; }
        public int LayerPosition { get; set; }
        public int BoardShapeNodeItemId { get; set; }

        /// <summary>
        /// Follows the ShouldSerialize-property naming pattern, so serializers that honour it leave
        /// out the board-shape node id when it is zero or negative, for example when no board-shape
        /// primitive was seen.
        /// </summary>
        public bool ShouldSerializeBoardShapeNodeItemId() => BoardShapeNodeItemId > 0;

        public override string ToString() => $"{LayerId} {Name}";
    }
}
