namespace Melnotro.Infrastructure.Interactivity
{
    /// <summary>
    /// Makes the process registered for a kind of context; null when none is registered.
    /// </summary>
    public interface IInteractiveProcessFactory
    {
        IInteractiveProcess<TContext> CreateFor<TContext>(TContext context);
    }
}
