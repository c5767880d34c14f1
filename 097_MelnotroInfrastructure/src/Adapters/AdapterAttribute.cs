using System;

namespace Melnotro.Infrastructure.Adapters
{
    /// <summary>
    /// Marks a class as the adapter from <see cref="SourceType"/> to <see cref="TargetType"/>;
    /// <see cref="DefaultAdapterResolver.RegisterAdapters"/> finds the marked classes of an assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class AdapterAttribute : Attribute
    {
        public AdapterAttribute(Type sourceType, Type targetType, AdapterKind kind = AdapterKind.Export)
        {
            SourceType = sourceType ?? throw new ArgumentNullException(nameof(sourceType));
            TargetType = targetType ?? throw new ArgumentNullException(nameof(targetType));
            Kind = kind;
        }

        public Type SourceType { get; }

        public Type TargetType { get; }

        public AdapterKind Kind { get; }
    }
}
