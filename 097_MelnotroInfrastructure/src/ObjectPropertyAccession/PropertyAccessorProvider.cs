using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using Melnotro.Infrastructure.Commands.PropertySets;
using Melnotro.Infrastructure.Helpers;

namespace Melnotro.Infrastructure.ObjectPropertyAccession
{
    /// <summary>
    /// Caches one accessor per object type, full property name and property type so repeated
    /// projections give the same instance.
    /// </summary>
    [Export(typeof (IPropertyAccessorProvider))]
    public class PropertyAccessorProvider : IPropertyAccessorProvider
    {
        public PropertyAccessorProvider()
        {
        }

        private readonly Dictionary<Type, Dictionary<string, BasePropertyAccessor>> accessors =
            new Dictionary<Type, Dictionary<string, BasePropertyAccessor>>();

        public PropertyAccessor<TObject, TProperty> GetAccessor<TObject, TProperty>(
            Expression<Func<TObject, TProperty>> projection)
        {
            // The result of this lookup is not used below.
            ExpressionHelper.TryFindMemberExpression(projection.Body, out MemberExpression expression);

            var objectType = typeof (TObject);
            if (!accessors.TryGetValue(objectType, out Dictionary<string, BasePropertyAccessor> objectAccessors))
            {
                objectAccessors = new Dictionary<string, BasePropertyAccessor>();
                accessors.Add(objectType, objectAccessors);
            }

            // The key is the full dotted path plus the property type, so a.B.C and a.C get separate accessors.
            var propertyName = ExpressionHelper.GetFullPropertyName(projection);
            var cacheKey = propertyName + "|" + typeof (TProperty).AssemblyQualifiedName;
            if (!objectAccessors.TryGetValue(cacheKey, out BasePropertyAccessor accessor))
            {
                accessor = new PropertyAccessor<TObject, TProperty>(projection, propertyName);
                objectAccessors.Add(cacheKey, accessor);
            }

            // Each key holds an accessor of exactly this TProperty.
            return (PropertyAccessor<TObject, TProperty>) accessor;
        }

        public PropertySet<TObject> CreatePropertySet<TObject>()
        {
            return new PropertySet<TObject>(this);
        }

        public bool PropertyNameIs<TObject, TProperty>(Expression<Func<TObject, TProperty>> projection,
            string propertyName)
        {
            // Plain ordinal comparison of names.
            return string.Equals(GetAccessor(projection).PropertyName, propertyName);
        }
    }
}
