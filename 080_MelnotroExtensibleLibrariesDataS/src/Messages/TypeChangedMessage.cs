/*
 * Reports a change to a type's own values with the type id and base type id.
 */
using System;

namespace Melnotro.ExtensibleLibraries.DataSource.Messages
{
    /// <summary>A type's own values changed.</summary>
    public class TypeChangedMessage : TypeMessageBase
    {
        public TypeChangedMessage(object sender, Guid typeId, Guid baseTypeId) : base(sender, typeId, baseTypeId)
        {
        }
    }
}
