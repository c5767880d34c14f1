using System;

namespace Melnotro.ExtensibleLibraries.DataSource.Messages
{
    /// <summary>Properties were added to or removed from a type (its own, inherited or extensions').</summary>
    public class TypePropertyCollectionChangedMessage : TypeMessageBase
    {
        public TypePropertyCollectionChangedMessage(object sender, Guid typeId, Guid baseTypeId) : base(sender, typeId, baseTypeId)
        {
        }
    }
}
