/*
 * Reports an added property by its PropertyId, handed to PropertyMetadataMessageBase.
 */
namespace Melnotro.ExtensibleLibraries.DataSource.Messages
{
    /// <summary>A property was added.</summary>
    public class PropertyMetadataAddedMessage : PropertyMetadataMessageBase
    {
        public PropertyMetadataAddedMessage(object sender, PropertyId propertyId) : base(sender, propertyId)
        {
        }
    }
}
