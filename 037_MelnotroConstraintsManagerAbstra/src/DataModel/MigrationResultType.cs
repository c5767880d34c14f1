namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    /// <summary>
    /// Specifies result types of rule migration.
    /// </summary>
    public enum MigrationResultType
    {
        /// <summary>
        /// The result of rule migration has been successful.
        /// </summary>
        Success,
        
        /// <summary>
        /// The result of rule migration has been unsuccessful.
        /// </summary>
        Fail
    }
}
