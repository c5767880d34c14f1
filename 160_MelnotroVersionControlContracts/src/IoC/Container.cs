using Melnotro.VersionControl.InversionOfControl;

namespace Melnotro.VersionControl.Contracts.IoC
{
    /// <summary>
    /// The extension's one dependency container, which the plug-in factory fills and the services
    /// resolve their dialogs and services from.
    /// </summary>
    public static class Container
    {
        public static DependencyContainer Instance { get; } = new DependencyContainer();

        public static T Resolve<T>()
        {
            return Instance.Resolve<T>();
        }
    }
}
