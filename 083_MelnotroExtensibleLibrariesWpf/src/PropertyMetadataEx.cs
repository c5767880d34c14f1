
namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>A property as a grid column holds it: its metadata and how it is shown.</summary>
    public class PropertyMetadataEx
    {
        public PropertyMetadataEx(PropertyId propertyId)
        {
            PropertyId = propertyId;
        }

        public PropertyId PropertyId { get; }

        public IPropertyMetadata Metadata { get; set; }

        public IPropertyVisualMetadata VisuaMetadata { get; set; }
    }
}
