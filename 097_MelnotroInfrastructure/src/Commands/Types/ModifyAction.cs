namespace Melnotro.Infrastructure.Commands.Types
{
    /// <summary>
    /// Way to modify collection property.
    /// </summary>
    public enum ModifyAction
    {
        /// <summary>
        /// Clear removes all items, so it needs no single item unlike Add and Remove.
        /// </summary>
        Add,
        Remove,
        Clear,
        /// <summary>
        /// Removals the callers tell apart from Remove: ExplicitRemove and RemoveAll take the
        /// container's current items rather than the ones given, Delete removes items for good.
        /// </summary>
        ExplicitRemove,
        RemoveAll,
        Delete
    }
}
