using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using global::AutoMapper;

namespace Melnotro.Infrastructure.Mapping.AutoMapper
{
    /// <summary>
    /// Map settings the profiles share.
    /// </summary>
    public static class MappingExpressionExtensions
    {
        private static readonly Type[] wellKnownInterfaces =
        {
            typeof(INotifyPropertyChanged),
            typeof(IDataErrorInfo),
            typeof(System.ComponentModel.INotifyDataErrorInfo),
        };

        /// <summary>
        /// Leaves out of the map the well-known members: those declared by the infrastructure's own
        /// types (Melnotro.Infrastructure.*, e.g. the members of an observable or view-model base),
        /// and those that implement the change-notification and error-info interfaces
        /// (INotifyPropertyChanged, IDataErrorInfo, INotifyDataErrorInfo). Such destination members
        /// are ignored; such source members are not validated. Every other member stays a conscious
        /// mapping decision of the profile.
        /// </summary>
        public static IMappingExpression<TSource, TDestination> IgnoreWellKnown<TSource, TDestination>(this IMappingExpression<TSource, TDestination> expression)
        {
            foreach (var name in WellKnownProperties(typeof(TDestination)))
                expression.ForMember(name, options => options.Ignore());
            foreach (var name in WellKnownProperties(typeof(TSource)))
                expression.ForSourceMember(name, options => options.DoNotValidate());
            return expression;
        }

        /// <summary>
        /// Lets the map only fill destinations that already exist (Map(source, destination)); a map
        /// that would have to construct the destination throws.
        /// </summary>
        public static IMappingExpression<TSource, TDestination> ConstructionWithMappingIsNotAllowed<TSource, TDestination>(this IMappingExpression<TSource, TDestination> expression)
        {
            return expression.ConstructUsing((Func<TSource, ResolutionContext, TDestination>)((source, context) =>
                throw new InvalidOperationException(
                    $"Mapping {typeof(TSource).Name} to {typeof(TDestination).Name} must fill an existing {typeof(TDestination).Name}; constructing one is not allowed.")));
        }

        private static IEnumerable<string> WellKnownProperties(Type type)
        {
            var types = type.IsInterface ? new[] { type }.Concat(type.GetInterfaces()) : new[] { type };
            var names = new HashSet<string>();
            foreach (var property in types.SelectMany(t => t.GetProperties(BindingFlags.Public | BindingFlags.Instance)))
                if (property.GetIndexParameters().Length == 0 && IsWellKnown(type, property))
                    names.Add(property.Name);
            return names;
        }

        private static bool IsWellKnown(Type type, PropertyInfo property)
        {
            if (IsInfrastructureType(property.DeclaringType) || wellKnownInterfaces.Contains(property.DeclaringType))
                return true;
            if (type.IsInterface)
                return false;
            var getter = property.GetGetMethod();
            foreach (var wellKnown in wellKnownInterfaces.Where(i => i.IsAssignableFrom(type)))
            {
                var map = type.GetInterfaceMap(wellKnown);
                if (getter != null && map.TargetMethods.Contains(getter))
                    return true;
            }
            return false;
        }

        private static bool IsInfrastructureType(Type type) =>
            type?.Namespace != null && (type.Namespace == "Melnotro.Infrastructure" || type.Namespace.StartsWith("Melnotro.Infrastructure.", StringComparison.Ordinal));
    }
}
