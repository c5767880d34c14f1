/*
 * Holds the working state for reading a data context back from serialized form. It keeps the
 * target DataContext together with raw entities and raw entity extensions, indexed by their Ids.
 * Each raw record keeps revision data and its property values as name and object pairs, before
 * they are applied to the data context.
 */
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Collections;
using System.Collections.Generic;
using System;

namespace Melnotro.ExtensibleLibraries.Service.IO
{
    class DeserialzationContext
    {
        public DeserialzationContext(DataContext dataContext)
        {
            DataContext = dataContext;
        }

        public DataContext DataContext { get; }

        /// <summary>
        /// The key selector indexes each raw entity by its own Id, so lookups during reading go by
        /// entity Id.
        /// </summary>
        public HashedCollection<Guid, RawEntity> RawEntities { get; } = new HashedCollection<Guid, RawEntity>(x => x.Id);

        public HashedCollection<EntityExtensionId, RawEntityExtension> RawEntityExtensions { get; } = new HashedCollection<EntityExtensionId, RawEntityExtension>(x => x.Id);
    }

    class RawEntity
    {
        public Guid Id { get; set; }

        public Guid TypeId { get; set; }

        public Guid RevisionId { get; set; }

        public DateTime RevisionDate { get; set; }

        public List<RawPropertyValue> RawProperties { get; } = new List<RawPropertyValue>();
    }

    class RawEntityExtension
    {
        public EntityExtensionId Id { get; set; }

        public Guid RevisionId { get; set; }

        public DateTime RevisionDate { get; set; }

        public List<RawPropertyValue> RawProperties { get; } = new List<RawPropertyValue>();
    }

    class RawPropertyValue
    {
        public string PropertyName { get; set; }

        /// <summary>
        /// The value is kept as an untyped object, with no property type attached to it.
        /// </summary>
        public object Value { get; set; }
    }
}
