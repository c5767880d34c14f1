/*
 * Reports a removed property by its PropertyId.
 */
namespace Melnotro.ExtensibleLibraries.DataSource.Messages
{
    /// <summary>A property was removed.</summary>
    public class PropertyMetadataRemovedMessage : PropertyMetadataMessageBase
    {
        public PropertyMetadataRemovedMessage(object sender, PropertyId propertyId) : base(sender, propertyId)
        {
        }
    }
}
