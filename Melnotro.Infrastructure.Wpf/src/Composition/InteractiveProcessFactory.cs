using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Interactivity;

namespace Melnotro.Infrastructure.Wpf.Composition
{
    /// <summary>
    /// Makes processes from the container it is resolved from: the one registered as
    /// IInteractiveProcess&lt;TContext&gt;, given the context as its "context" constructor parameter.
    /// </summary>
    public class InteractiveProcessFactory : IInteractiveProcessFactory
    {
        private readonly IDIContainer container;

        public InteractiveProcessFactory(IDIContainer container)
        {
            this.container = container;
        }

        public IInteractiveProcess<TContext> CreateFor<TContext>(TContext context)
        {
            if (!container.IsRegistered<IInteractiveProcess<TContext>>())
                return null;
            return container.Resolve<IInteractiveProcess<TContext>>(new CtorParameterOverride("context", context));
        }
    }
}
