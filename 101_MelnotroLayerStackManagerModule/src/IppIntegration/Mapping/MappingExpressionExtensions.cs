/*
 * Extension methods that turn off AutoMapper member mapping, either for every destination member
 * or selectively by where properties are declared. Both return the same expression so calls can
 * chain.
 */
namespace Melnotro.LayerStackManager.Module.IppIntegration.Mapping;

using AutoMapper;
using System.Linq;
using System.Reflection;


public static class MappingExpressionExtensions
{
    public static IMappingExpression<TSource, TDest> IgnoreAll<TSource, TDest>(this IMappingExpression<TSource, TDest> expression)
    {
        expression.ForAllMembers(opt => opt.Ignore());
        return expression;
    }

    public static IMappingExpression<TSource, TDestination> IgnoreAllBase<TSource, TDestination>(
        this IMappingExpression<TSource, TDestination> expression)
    {
        var flagsBase = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly;
        var flags = BindingFlags.Instance | BindingFlags.Public;

        var sourceType = typeof(TSource);
        var destType = typeof(TDestination);

        // These are the properties declared directly on the destination type; inherited ones are
        // left out.
        var derivedProperties = destType.GetProperties(flagsBase);

        foreach (var property in destType.GetProperties(flags))
        {
            // A destination property is ignored if it is inherited, or if the source type does not
            // itself declare a public property of that name. For example, with Id on a base class
            // and Name declared on both types, Id is ignored and Name is left to normal mapping.
            if (!derivedProperties.Contains(property) || sourceType.GetProperty(property.Name, flagsBase) == null)
                expression.ForMember(property.Name, opt =>
                {
                    opt.Ignore();
                });
        }

        return expression;
    }
}
