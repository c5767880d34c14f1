/*
 * Turns lambda projections into property accessors, creates property sets for a type, and checks
 * whether a projection names a given property.
 */
using System;
using System.Linq.Expressions;
using Melnotro.Infrastructure.Commands.PropertySets;

namespace Melnotro.Infrastructure.ObjectPropertyAccession
{
    public interface IPropertyAccessorProvider
    {
        PropertyAccessor<TObject, TProperty> GetAccessor<TObject, TProperty>( Expression<Func<TObject, TProperty>> projection );
        PropertySet<TObject> CreatePropertySet<TObject>();

        bool PropertyNameIs<TObject, TProperty>( Expression<Func<TObject, TProperty>> projection, string propertyName );
    }
}
