using System;

namespace LibraryMigrator.Engine
{
    /// <summary>
    /// The item the migration is at: its description and its index among the items to migrate.
    /// </summary>
    public class UpdateMigrationProgressEventArgs : EventArgs
    {
        public string Description { get; }
        public int ItemIndex { get; }

        public UpdateMigrationProgressEventArgs(string description, int itemIndex)
        {
            Description = description;
            ItemIndex = itemIndex;
        }
    }
}
