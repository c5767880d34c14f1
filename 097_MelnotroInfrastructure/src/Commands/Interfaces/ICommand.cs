namespace Melnotro.Infrastructure.Commands.Interfaces
{
    /// <summary>
    /// Command to be executed and possible rolled back
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// Performs the command paying no attention to side effects
        /// </summary>
        void Execute();

        /// <summary>
        /// Rolls back just the command, not the effects of Execute()
        /// </summary>
        void Rollback();
    }
}
