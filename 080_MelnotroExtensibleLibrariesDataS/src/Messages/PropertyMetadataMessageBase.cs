using Melnotro.Infrastructure.Messaging;

namespace Melnotro.ExtensibleLibraries.DataSource.Messages
{
    /// <summary>A change of a property of a type or type extension of a data source (the sender).</summary>
    public abstract class PropertyMetadataMessageBase : MessageBase
    {
        protected PropertyMetadataMessageBase(object sender, PropertyId propertyId) : base(sender)
        {
            PropertyId = propertyId;
        }

        public PropertyId PropertyId { get; }
    }
}
