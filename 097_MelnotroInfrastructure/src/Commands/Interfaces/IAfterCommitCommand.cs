namespace Melnotro.Infrastructure.Commands.Interfaces
{
    /// <summary>
    /// A command a transaction runs after its regular commands (and their messages) when it
    /// commits; it does not count as a regular command.
    /// </summary>
    public interface IAfterCommitCommand : ICommand
    {
    }
}
