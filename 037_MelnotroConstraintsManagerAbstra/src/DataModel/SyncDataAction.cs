namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    /// <summary>
    /// Synchronization action to perform when an object changes in pcb.
    /// </summary>
    public enum SyncDataAction
    {
        /// <summary>
        /// Discard synchronization data.
        /// </summary>
        Discard = 0,

        /// <summary>
        /// Sync all changes.
        /// </summary>
        SyncAll,

        /// <summary>
        /// Save the current rules and reload the updated rules.
        /// </summary>
        KeepRules,

        // Kinds that 038 reads and this enum lacked.
        SyncData,
        SkipAction,
        Cancel
    }
}
