/*
 * Holds a violation's level and short description; as a struct, identical pairs collapse in hash
 * sets.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Violations
{
    public struct ViolationPair
    {
        public ViolationLevel Level { get; set; }
        public string Description { get; set; }

        public override string ToString() => $"[{Level}] {Description}";
    }
}
