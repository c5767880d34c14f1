namespace Melnotro.Infrastructure.Wpf.Commands
{
    /// <summary>
    /// Passed as the parameter of a command so that its handler can report back: Success stays
    /// true unless the handler marks the execution as failed.
    /// </summary>
    public class CommandExecutionResult
    {
        public bool Success { get; set; } = true;
    }
}
