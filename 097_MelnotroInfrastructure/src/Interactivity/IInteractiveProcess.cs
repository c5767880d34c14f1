namespace Melnotro.Infrastructure.Interactivity
{
    /// <summary>
    /// An exchange with the user (a message, a question, a file dialog ...); Run carries it out and
    /// leaves the answer in the context.
    /// </summary>
    public interface IInteractiveProcess
    {
        void Run();
    }

    public interface IInteractiveProcess<out TContext> : IInteractiveProcess
    {
        TContext Context { get; }
    }
}
