using Melnotro.Infrastructure.Composition;

namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// Builds view models through the container of a window, so they get that window's services;
    /// constructor arguments the container can not supply are passed as overrides. A view model is
    /// initialized before it is handed out.
    /// </summary>
    public class ViewModelFactory
    {
        private readonly IDIContainer container;

        public ViewModelFactory(IDIContainer container)
        {
            this.container = container;
        }

        /// <summary>Builds the view model and initializes it.</summary>
        public T Create<T>(params CtorParameterOverride[] ctorParams)
        {
            var viewModel = container.Resolve<T>(ctorParams);
            (viewModel as ViewModelBase)?.Initialize();
            return viewModel;
        }
    }
}
