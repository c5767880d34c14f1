/*
 * Exactly two shared instances exist because the constructor is private. A result is therefore
 * either Success or WithErrors, and comparing references gives the same answer as ErrorsOccured.
 */
namespace ComponentSync.Core.Execution
{
    public class SynchronizationResult
    {
        public static SynchronizationResult Success { get; } = new SynchronizationResult(false);

        public static SynchronizationResult WithErrors { get; } = new SynchronizationResult(true);

        private SynchronizationResult(bool errorsOccured)
        {
            ErrorsOccured = errorsOccured;
        }

        public bool ErrorsOccured { get; }
    }
}
