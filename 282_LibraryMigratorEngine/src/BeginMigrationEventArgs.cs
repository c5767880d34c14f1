using System;

namespace LibraryMigrator.Engine
{
    /// <summary>
    /// Event data raised when a migration run starts, carrying the item count that later progress
    /// reports are measured against.
    /// </summary>
    public class BeginMigrationEventArgs : EventArgs
    {
        public int TotalItemCount { get; }

        /// <summary>
        /// Creates an instance of BeginMigrationEventArgs
        /// </summary>
        /// <param name="totalItemCount">Total number of items to be migrated.</param>
        public BeginMigrationEventArgs(int totalItemCount)
        {
            TotalItemCount = totalItemCount;
        }
    }
}
