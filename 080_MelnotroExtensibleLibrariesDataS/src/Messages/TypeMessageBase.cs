using System;
using Melnotro.Infrastructure.Messaging;

namespace Melnotro.ExtensibleLibraries.DataSource.Messages
{
    /// <summary>A change of a type of a data source (the sender).</summary>
    public abstract class TypeMessageBase : MessageBase
    {
        protected TypeMessageBase(object sender, Guid typeId, Guid baseTypeId) : base(sender)
        {
            TypeId = typeId;
            BaseTypeId = baseTypeId;
        }

        public Guid TypeId { get; }

        public Guid BaseTypeId { get; }
    }
}
