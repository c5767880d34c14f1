using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Interactivity;

namespace Melnotro.Infrastructure.Wpf.Interactivity
{
    /// <summary>
    /// Base of the processes: the context they answer in and the container they were made from.
    /// </summary>
    public abstract class InteractiveProcessBase<TContext> : IInteractiveProcess<TContext>
    {
        protected InteractiveProcessBase(TContext context, IDIContainer container)
        {
            Context = context;
            Container = container;
        }

        public TContext Context { get; }

        protected IDIContainer Container { get; }

        public abstract void Run();
    }
}
