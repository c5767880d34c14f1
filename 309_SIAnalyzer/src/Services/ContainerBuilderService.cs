/*
 * Builds an Autofac container by letting each provider register its services into one
 * ContainerBuilder, in array order, and then calling Build.
 */
using Autofac;
using SIAnalyzer.Contracts.Services;

namespace SIAnalyzer.Services
{
    public static class ContainerBuilderService
    {
        public static IContainer Build(params IContainerServiceProvider[] providers)
        {
            var containerBuilder = new ContainerBuilder();

            foreach (var provider in providers)
            {
                provider.Register(containerBuilder);
            }

            return containerBuilder.Build();
        }
    }
}
