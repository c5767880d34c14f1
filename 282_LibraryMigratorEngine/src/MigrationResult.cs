/*
 * Carries a migration run's outcome: a success flag, an error message, and counts of migrated
 * models, datasheets, component templates and components.
 */
namespace LibraryMigrator.Engine
{
    public class MigrationResult
    {
        /// <summary>
        /// Starts false, so a result reports failure unless set.
        /// </summary>
        public bool IsSucceed { get; set; } = false;
        /// <summary>
        /// Has no initializer, so it stays null until assigned.
        /// </summary>
        public string ErrorMessage { get; set; }

        public int MigratedModelCount { get; set; } = 0;
        public int MigratedDatasheetCount { get; set; } = 0;
        public int MigratedComponentTemplateCount { get; set; } = 0;
        public int MigratedComponentCount { get; set; } = 0;
    }
}
