using Autofac;

namespace Melnotro.ConstraintsManager.Infrastructure
{
    /// <summary>
    /// Builds a document's service container from the providers it names, in order, so a later
    /// registration of the same service overrides an earlier one.
    /// </summary>
    public static class ContainerHelper
    {
        public static IContainer Build(params IContainerServiceProvider[] providers)
        {
            var builder = new ContainerBuilder();
            foreach (var provider in providers ?? new IContainerServiceProvider[0])
            {
                provider.Register(builder);
            }

            return builder.Build();
        }
    }
}
