using System.Diagnostics.CodeAnalysis;
using Melnotro.VariantManager.Contracts.Services;
using Autofac;

namespace Melnotro.VariantManager.Services
{
    /// <summary>
    /// Builds the service container.
    /// </summary>
    public static class ContainerBuilderService
    {
        /// <summary>
        /// Builds the service container.
        /// </summary>
        /// <returns>Service container.</returns>
        public static IContainer Build(
            params IContainerServiceProvider[] providers)
        {
            // Providers register in the given order, so with Autofac a later registration of the
            // same service overrides an earlier one.
            var builder = new ContainerBuilder();

            foreach (var provider in providers)
            {
                provider.Register(builder);
            }

            return builder.Build();
        }
    }
}
