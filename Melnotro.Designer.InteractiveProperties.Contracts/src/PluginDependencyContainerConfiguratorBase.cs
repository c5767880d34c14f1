using System.Reflection;
using Autofac;

namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// Base of the plug-ins' configurators: the plug-in's own assembly, and the host's services and
    /// types handed on to the plug-in's container.
    /// </summary>
    public abstract class PluginDependencyContainerConfiguratorBase : IPluginDependencyContainerConfigurator
    {
        protected Assembly ThisAssembly => GetType().Assembly;

        public abstract void Configure(IDependencyContainer hostContainer, ContainerBuilder builder);

        /// <summary>
        /// The host's instance of T becomes the plug-in's.
        /// </summary>
        protected void RegisterHostInstance<T>(IDependencyContainer hostContainer, ContainerBuilder builder)
            where T : class
        {
            builder.RegisterInstance(hostContainer.Resolve<T>()).As<T>().ExternallyOwned();
        }

        /// <summary>
        /// The types of the host's T implementations are registered as T in the plug-in's container.
        /// </summary>
        protected void RegisterHostTypes<T>(IDependencyContainer hostContainer, ContainerBuilder builder)
        {
            foreach (var instance in hostContainer.ResolveAll<T>())
            {
                builder.RegisterType(instance.GetType()).As<T>();
            }
        }
    }
}
