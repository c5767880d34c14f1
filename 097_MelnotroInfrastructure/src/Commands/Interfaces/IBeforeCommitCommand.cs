namespace Melnotro.Infrastructure.Commands.Interfaces
{
    /// <summary>
    /// A command a transaction runs before its regular commands when it commits.
    /// </summary>
    public interface IBeforeCommitCommand : ICommand
    {
    }
}
