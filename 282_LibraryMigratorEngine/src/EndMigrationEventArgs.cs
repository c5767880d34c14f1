using System;

namespace LibraryMigrator.Engine
{
    /// <summary>
    /// Event data raised when a migration run finishes, carrying its overall result.
    /// </summary>
    public class EndMigrationEventArgs : EventArgs
    {
        public MigrationResult Result { get; }

        /// <summary>
        /// Creates an instance of EndMigrationEventArgs
        /// </summary>
        /// <param name="result">Migration result.</param>
        public EndMigrationEventArgs(MigrationResult result)
        {
            Result = result;
        }
    }
}
