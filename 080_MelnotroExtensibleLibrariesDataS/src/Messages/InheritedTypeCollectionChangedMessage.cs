using System;

namespace Melnotro.ExtensibleLibraries.DataSource.Messages
{
    /// <summary>Types were added to or removed from those that inherit a type.</summary>
    public class InheritedTypeCollectionChangedMessage : TypeMessageBase
    {
        public InheritedTypeCollectionChangedMessage(object sender, Guid typeId, Guid baseTypeId) : base(sender, typeId, baseTypeId)
        {
        }
    }
}
