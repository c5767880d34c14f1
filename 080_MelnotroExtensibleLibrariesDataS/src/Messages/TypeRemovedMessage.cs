/*
 * Reports a removed type with its id and the id of its base.
 */
using System;

namespace Melnotro.ExtensibleLibraries.DataSource.Messages
{
    /// <summary>A type was removed.</summary>
    public class TypeRemovedMessage : TypeMessageBase
    {
        public TypeRemovedMessage(object sender, Guid typeId, Guid baseTypeId) : base(sender, typeId, baseTypeId)
        {
        }
    }
}
