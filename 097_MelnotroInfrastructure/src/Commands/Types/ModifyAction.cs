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
        Clear
    }
}
