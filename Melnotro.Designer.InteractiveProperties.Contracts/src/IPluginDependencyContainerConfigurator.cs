using Autofac;

namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// Exported by a provider plug-in; the host calls Configure with its own container and the
    /// plug-in's container builder.
    /// </summary>
    public interface IPluginDependencyContainerConfigurator
    {
        void Configure(IDependencyContainer hostContainer, ContainerBuilder builder);
    }
}
