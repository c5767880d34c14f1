using System;

namespace LibraryMigrator.Engine
{
    /// <summary>
    /// Progress report for one step. ProcessedItemCount is expected to run from 0 up to
    /// TotalItemCount, so it can be turned into a progress fraction.
    /// </summary>
    public class EntityMigrationProgressEventArgs : EventArgs
    {
        public string Description { get; }

        public int ProcessedItemCount { get; }

        public int TotalItemCount { get; }

        /// <summary>
        /// Creates an instance of EntityMigrationProgressEventArgs.
        /// </summary>
        /// <param name="description">Description</param>
        /// <param name="processedItemCount">Number of items that has been processed.</param>
        /// <param name="totalItemCount">Total number of items to be migrated.</param>
        public EntityMigrationProgressEventArgs(string description, int processedItemCount, int totalItemCount)
        {
            Description = description;
            ProcessedItemCount = processedItemCount;
            TotalItemCount = totalItemCount;
        }
    }
}
