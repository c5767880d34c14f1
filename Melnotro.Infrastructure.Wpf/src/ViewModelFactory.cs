using Melnotro.Infrastructure.Composition;

namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// Builds view models through the container of a window, so they get that window's services;
    /// constructor arguments the container can not supply are passed as overrides.
    /// </summary>
    public class ViewModelFactory
    {
        private readonly IDIContainer container;

        public ViewModelFactory(IDIContainer container)
        {
            this.container = container;
        }

        public T Create<T>(params CtorParameterOverride[] ctorParams)
        {
            return container.Resolve<T>(ctorParams);
        }
    }
}
