using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using Melnotro.Infrastructure.Commands.PropertySets;
using Melnotro.Infrastructure.Helpers;

namespace Melnotro.Infrastructure.ObjectPropertyAccession
{
    /// <summary>
    /// Caches one accessor per object type and full property name so repeated projections give the
    /// same instance.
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

            // The key is the full dotted path, so a.B.C and a.C get separate accessors.
            var propertyName = ExpressionHelper.GetFullPropertyName(projection);
            if (!objectAccessors.TryGetValue(propertyName, out BasePropertyAccessor accessor))
            {
                accessor = new PropertyAccessor<TObject, TProperty>(projection, propertyName);
                objectAccessors.Add(propertyName, accessor);
            }

            // The cast throws if the same name was cached first with a different TProperty.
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
