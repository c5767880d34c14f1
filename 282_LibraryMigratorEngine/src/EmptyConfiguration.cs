using LibraryMigrator.Contracts;
using LibraryMigrator.Contracts.Interfaces;
using LibraryMigrator.Contracts.Properties;

namespace LibraryMigrator.Engine
{
    /// <summary>
    /// Configuration placeholder whose ObjectId is always LibraryMigratorEntityId.EmptyConfiguration.
    /// </summary>
    public class EmptyConfiguration : IEmptyConfiguration
    {
        public LibraryMigratorEntityId ObjectId { get { return LibraryMigratorEntityId.EmptyConfiguration; } }
    }
}
