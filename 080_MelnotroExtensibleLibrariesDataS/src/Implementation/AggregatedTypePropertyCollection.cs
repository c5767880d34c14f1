using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Extensions;

namespace Melnotro.ExtensibleLibraries.DataSource.Implementation
{
    /// <summary>
    /// Every property an entity of the type may hold: the base type's, the type's own and those of
    /// the type's extensions, by id; DefaultProperties holds one property a name, the type's own
    /// before an inherited one of that name, and an extension's only where no other has the name.
    /// </summary>
    public class AggregatedTypePropertyCollection : ObservableHashedCollection<PropertyId, PropertyMetadata>
    {
        public AggregatedTypePropertyCollection(TypeMetadata type) : base(p => p.Id)
        {
            Type = type;
        }

        public TypeMetadata Type { get; }

        public ObservableHashedCollection<string, PropertyMetadata> DefaultProperties { get; } =
            new ObservableHashedCollection<string, PropertyMetadata>(p => p.PropertyName);

        public void Update()
        {
            var inherited = Type.BaseType?.AggregatedProperties.ToList() ?? new List<PropertyMetadata>();
            var own = Type.Properties.ToList();
            var extended = Type.TypeExtensions.SelectMany(te => te.Properties).ToList();
            this.SynchronizeWith(inherited.Concat(own).Concat(extended).GroupBy(p => p.Id).ToDictionary(g => g.Key, g => g.First()));

            var byName = new Dictionary<string, PropertyMetadata>();
            foreach (var property in (Type.BaseType?.AggregatedProperties.DefaultProperties ?? Enumerable.Empty<PropertyMetadata>()).Concat(own))
                byName[property.PropertyName] = property;
            foreach (var property in extended.Where(p => !byName.ContainsKey(p.PropertyName)))
                byName[property.PropertyName] = property;
            DefaultProperties.SynchronizeWith(byName);
        }
    }
}
