using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Extensions;

namespace Melnotro.ExtensibleLibraries.DataSource.Implementation
{
    /// <summary>
    /// The values of an entity and of its extensions, by property id; DefaultProperties gives them
    /// by the name the entity's type shows for each property.
    /// </summary>
    public class AggregatedEntityPropertyCollection : ObservableDictionary<PropertyId, object>
    {
        public AggregatedEntityPropertyCollection(Entity entity)
        {
            Entity = entity;
        }

        public Entity Entity { get; }

        public ObservableDictionary<string, object> DefaultProperties { get; } = new ObservableDictionary<string, object>();

        public void Update()
        {
            var values = Entity.Properties.Concat(Entity.EntityExtensions.SelectMany(e => e.Properties))
                .GroupBy(kv => kv.Key).ToDictionary(g => g.Key, g => g.First().Value);
            this.SynchronizeWith(values);

            var byName = new Dictionary<string, object>();
            foreach (var property in Entity.Type?.AggregatedProperties.DefaultProperties ?? Enumerable.Empty<PropertyMetadata>())
                if (values.TryGetValue(property.Id, out var value))
                    byName[property.PropertyName] = value;
            DefaultProperties.SynchronizeWith(byName);
        }
    }
}
