/*
 * Reports an added type with its own id and its base type's id.
 */
using System;

namespace Melnotro.ExtensibleLibraries.DataSource.Messages
{
    /// <summary>A type was added.</summary>
    public class TypeAddedMessage : TypeMessageBase
    {
        public TypeAddedMessage(object sender, Guid typeId, Guid baseTypeId) : base(sender, typeId, baseTypeId)
        {
        }
    }
}
