/*
 * Holds the values one type extension adds to one entity, and raises revision and read-only
 * changes as property changes. Values arrive by property name in RawProperties. They become values
 * keyed by property id once DataContext.UpdateRelations has linked the type extension and calls
 * ApplyTypeMetadata.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Extensions;

namespace Melnotro.ExtensibleLibraries.DataSource.Implementation
{
    /// <summary>The values of a type extension's properties for one entity.</summary>
    public class EntityExtension : ObservableObject
    {
        private Guid revisionId;
        private DateTime revisionDate;
        private bool isReadOnly;
        private Entity extendedEntity;
        private TypeExtensionMetadata typeExtension;

        public EntityExtension(EntityExtensionId id, string source = null)
        {
            Id = id;
            Source = source;
        }

        public EntityExtensionId Id { get; }
        public string Source { get; }
        public Guid RevisionId { get => revisionId; set => SetAndNotify(ref revisionId, value); }
        public DateTime RevisionDate { get => revisionDate; set => SetAndNotify(ref revisionDate, value); }
        public bool IsReadOnly { get => isReadOnly; set => SetAndNotify(ref isReadOnly, value); }
        public Entity ExtendedEntity { get => extendedEntity; set => SetAndNotify(ref extendedEntity, value); }
        public TypeExtensionMetadata TypeExtension { get => typeExtension; set => SetAndNotify(ref typeExtension, value); }

        /// <summary>Values by property name, as read from a source, until the extension's metadata gives them ids.</summary>
        public Dictionary<string, object> RawProperties { get; set; }

        public ObservableDictionary<PropertyId, object> Properties { get; } = new ObservableDictionary<PropertyId, object>();

        /// <summary>Gives the raw values the ids of the extension's properties of their names.</summary>
        public void ApplyTypeMetadata()
        {
            // With either one missing, it does nothing and keeps the raw values, so a later call,
            // after the type extension is linked, can still apply them.
            if (RawProperties == null || TypeExtension == null)
                return;
            // Names the type extension doesn't define, and null values, are dropped; the rest is
            // converted to each property's type.
            Properties.SynchronizeWith(RawProperties
                .Select(kv => new { Property = TypeExtension.Properties.Dictionary.GetOrDefault(kv.Key), kv.Value })
                .Where(x => x.Property != null && x.Value != null)
                .Select(x => new KeyValuePair<PropertyId, object>(x.Property.Id, PropertyValueConverter.Convert(x.Value, x.Property, false))));
            // Cleared so that later calls leave Properties alone; raw values are applied only
            // once.
            RawProperties = null;
        }
    }
}
