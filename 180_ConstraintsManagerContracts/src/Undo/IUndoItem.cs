/*
 * Single Perform call that takes an Operation and returns a bool.
 */
namespace ConstraintsManager.Contracts.Undo
{
    public interface IUndoItem
    {
        bool Perform(Operation operation);
    }
}
