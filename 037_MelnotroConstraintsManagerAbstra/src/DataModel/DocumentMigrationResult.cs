namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    /// <summary>
    /// What converting a document to Basic mode would give: how many of its rules can be migrated
    /// and how many rules there are after the migration.
    /// </summary>
    public class DocumentMigrationResult
    {
        public DocumentMigrationResult(int totalRules, int availableForMigration, int resultAfterMigration)
        {
            TotalRules = totalRules;
            AvailableForMigration = availableForMigration;
            ResultAfterMigration = resultAfterMigration;
        }

        public int TotalRules { get; }
        public int AvailableForMigration { get; }
        public int ResultAfterMigration { get; }
    }
}
