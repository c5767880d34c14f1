using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Extensions;

namespace Melnotro.ExtensibleLibraries.DataSource.Implementation
{
    /// <summary>
    /// An entity of the data context: its own values by property id, its extensions' values, and
    /// all of them by the names its type shows (AggregatedProperties).
    /// </summary>
    public class Entity : ObservableObject, IEntity
    {
        private Guid typeId, revisionId;
        private DateTime revisionDate;
        private bool isReadOnly;
        private TypeMetadata type;

        public Entity(Guid id, string source = null)
        {
            Id = id;
            Source = source;
            AggregatedProperties = new AggregatedEntityPropertyCollection(this);
        }

        public Guid Id { get; }
        public string Source { get; }
        public Guid TypeId { get => typeId; set => SetAndNotify(ref typeId, value); }
        public TypeMetadata Type { get => type; set => SetAndNotify(ref type, value); }
        public Guid RevisionId { get => revisionId; set => SetAndNotify(ref revisionId, value); }
        public DateTime RevisionDate { get => revisionDate; set => SetAndNotify(ref revisionDate, value); }
        public bool IsReadOnly { get => isReadOnly; set => SetAndNotify(ref isReadOnly, value); }

        /// <summary>Values by property name, as read from a source, until the type gives them ids.</summary>
        public Dictionary<string, object> RawProperties { get; set; }

        public ObservableDictionary<PropertyId, object> Properties { get; } = new ObservableDictionary<PropertyId, object>();

        public AggregatedEntityPropertyCollection AggregatedProperties { get; }

        public ObservableHashedCollection<EntityExtensionId, EntityExtension> EntityExtensions { get; } =
            new ObservableHashedCollection<EntityExtensionId, EntityExtension>(e => e.Id);

        public EntityReference Reference => new EntityReference(Id, ShortDisplayName);

        public IEnumerable<object> ShortDisplayNameParts => NameParts(Type?.ShortDisplayNameProperties);

        public IEnumerable<object> DisplayNameParts => NameParts(Type?.DisplayNameProperties);

        public string ShortDisplayName => string.Join(" ", ShortDisplayNameParts);

        public string DisplayName => string.Join(" ", DisplayNameParts);

        /// <summary>
        /// Brings the values in line with the entity's type: raw values read from a source get the
        /// ids of the type's properties of their names (applyRawProperties), and values kept under
        /// the ids of another type move to the properties of their names, converted, those the type
        /// lacks dropped (remapProperties). The aggregated values are brought up to date.
        /// </summary>
        public void ApplyTypeMetadata(bool applyRawProperties, bool remapProperties)
        {
            if (Type == null)
                return;
            var ownProperties = Type.AggregatedProperties.DefaultProperties.Where(p => p.Id.TypeExtensionId == null)
                .ToDictionary(p => p.PropertyName);
            if (applyRawProperties && RawProperties != null)
            {
                Properties.SynchronizeWith(Convert(RawProperties, ownProperties));
                RawProperties = null;
            }
            if (remapProperties)
            {
                var byName = Properties.ToDictionary(kv => kv.Key.Name, kv => kv.Value);
                Properties.SynchronizeWith(Convert(byName, ownProperties));
            }
            AggregatedProperties.Update();
        }

        private static IEnumerable<KeyValuePair<PropertyId, object>> Convert(IReadOnlyDictionary<string, object> values,
            IReadOnlyDictionary<string, PropertyMetadata> properties) =>
            values.Select(kv => new { Property = properties.GetOrDefault(kv.Key), kv.Value })
                .Where(x => x.Property != null && x.Value != null)
                .Select(x => new KeyValuePair<PropertyId, object>(x.Property.Id, PropertyValueConverter.Convert(x.Value, x.Property, false)))
                .Where(kv => kv.Value != null);

        private IEnumerable<object> NameParts(IEnumerable<string> names) =>
            (names ?? Enumerable.Empty<string>()).Select(n => AggregatedProperties.DefaultProperties.GetOrDefault(n)).Where(v => v != null).ToList();

        ITypeMetadata IEntity.Type => Type;
        IReadOnlyDictionary<string, object> IEntity.Properties => AggregatedProperties.DefaultProperties;
        IReadOnlyDictionary<string, object> IEntityDefinition.Properties => AggregatedProperties.DefaultProperties;

        public override string ToString() => ShortDisplayName;
    }
}
