using Autofac;

namespace Melnotro.ConstraintsManager.Infrastructure
{
    /// <summary>
    /// Adds a part's services to the container being built.
    /// </summary>
    public interface IContainerServiceProvider
    {
        void Register(ContainerBuilder containerBuilder);
    }
}
