namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Defines and describes a change transaction type.
    /// </summary>
    public class ChangesInstructionTransactionSubtypes1
    {
        /// <summary>
        /// Modify a component or hole.
        /// </summary>
        public const string Modify = "IDX_TRANSACTION_TYPE_MODIFY";
        /// <summary>
        /// Add a component or hole.
        /// </summary>
        public const string Add = "IDX_TRANSACTION_TYPE_ADD";
        /// <summary>
        /// Delete a component or hole.
        /// </summary>
        public const string Delete = "IDX_TRANSACTION_TYPE_DELETE";

    }

    /// <summary>
    /// Object kinds a change transaction can refer to.
    /// </summary>
    public class ChangesInstructionTransactionSubtypes2
    {
        /// <summary>
        /// The changes subtype for components changes in the historyManager.
        /// </summary>
        public const string Component = "IDX_OBJECT_COMPONENT";
        /// <summary>
        /// The changes subtype for holes changes in the historyManager.
        /// </summary>
        public const string Hole = "IDX_OBJECT_HOLE";
    }

    /// <summary>
    /// Top-level transaction type for change records.
    /// </summary>
    public class ChangesInstructionTransactionTypes

    {
        /// <summary>
        /// The changes type for changes in the historyManager.
        /// </summary>
        public const string Change = "IDX_TRANSACTION_TYPE_CHANGE";
    }
}
