/*
 * Serialized layer description: V7 layer id, material, and layer type id and name.
 */
namespace TeldeZa.Contracts.Serialization
{
    public class PcbLayerMetadata
    {
        public uint V7Id { get; set; }
        public string Material { get; set; }
        public string LayerTypeId { get; set; }
        public string LayerTypeName { get; set; }

        /// <summary>
        /// Id 0 counts as unset and is omitted; it reads back as 0 either way.
        /// </summary>
        public bool ShouldSerializeV7Id()
        {
            return V7Id != 0;
        }

        /// <summary>
        /// Omitted when null or empty, as is LayerTypeName below.
        /// </summary>
        public bool ShouldSerializeMaterial()
        {
            return !string.IsNullOrEmpty(Material);
        }

        public bool ShouldSerializLayerTypeId()
        {
            return !string.IsNullOrEmpty(LayerTypeId);
        }

        public bool ShouldSerializeLayerTypeName()
        {
            return !string.IsNullOrEmpty(LayerTypeName);
        }
    }
}
