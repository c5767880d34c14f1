/*
 * Reports changed metadata of a property by its PropertyId.
 */
namespace Melnotro.ExtensibleLibraries.DataSource.Messages
{
    /// <summary>A property's metadata changed.</summary>
    public class PropertyMetadataChangedMessage : PropertyMetadataMessageBase
    {
        public PropertyMetadataChangedMessage(object sender, PropertyId propertyId) : base(sender, propertyId)
        {
        }
    }
}
