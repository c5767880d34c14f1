using System.Collections.Generic;
using System.Linq;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.ExtensibleLibraries.Wpf.Implementation;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.LayerStackManager.UI.Controls.Implementation
{
    /// <summary>
    /// How a layer grid shows its columns: those named in <see cref="DefaultColumnSet"/> are shown
    /// in that order, every other column is hidden until the user shows it.
    /// </summary>
    public abstract class LayerGridPropertyVisualMetadataProvider : IPropertyVisualMetadataProvider
    {
        /// <summary>The names of the columns shown by default, in their order.</summary>
        protected abstract IEnumerable<string> DefaultColumnSet { get; }

        public IReadOnlyHashedCollection<PropertyId, IPropertyVisualMetadata> GetPropertiesVisualForType(ITypeMetadataProvider typeMetadataProvider, ITypeMetadata type)
        {
            var result = new HashedCollection<PropertyId, IPropertyVisualMetadata>(pv => pv.Id);
            var attached = new[]
            {
                LayerGridAttachedProperties.IsEnabledProperty, LayerGridAttachedProperties.NameProperty,
                LayerGridAttachedProperties.LayerNumberProperty, LayerGridAttachedProperties.TypeIdProperty
            };
            foreach (var property in attached)
                result.Add(CreateVisual(property.Id));
            return result;
        }

        public IPropertyVisualMetadata GetDefaultPropertyVisual(ITypeMetadataProvider typeMetadataProvider, ITypeMetadata type, IPropertyDefinition propertyDefinition) =>
            CreateVisual(new PropertyId(type.Id, null, propertyDefinition.PropertyName));

        private IPropertyVisualMetadata CreateVisual(PropertyId id)
        {
            var index = DefaultColumnSet.ToList().IndexOf(id.Name);
            return new PropertyVisualMetadata(id) { IsVisible = index >= 0, Ordering = index >= 0 ? index : (int?)null };
        }
    }
}
