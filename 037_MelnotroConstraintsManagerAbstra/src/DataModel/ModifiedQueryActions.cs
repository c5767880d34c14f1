namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    /// <summary>
    /// Actions to perform when a saved constraint set has been modified by a user and another constraint set is automatically loaded.
    /// </summary>
    public enum ModifiedQueryActions
    {
        /// <summary>
        /// Create new constraint set. Keeps the changes in another constraint set.
        /// </summary>
        CreateNew = 0,
        
        /// <summary>
        /// Save the current rules with the current name and load the new rules after the save.
        /// </summary>
        Replace,
        
        /// <summary>
        /// Do not save the current rules and load the new rules.
        /// </summary>
        Discard,

        // Kinds that 038 reads and this enum lacked.
        Cancel,
        CreateNewCustomGroup
    }
}
