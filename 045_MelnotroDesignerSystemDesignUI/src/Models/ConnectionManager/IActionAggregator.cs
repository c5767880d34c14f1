/*
 * Declares the connection manager's history contract: doing user actions so they can be undone and
 * redone, flags for what is possible now, and checks and resets scoped to one connection address.
 */
namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager
{
    /// <summary>
    /// The connection manager's undo and redo history.
    /// </summary>
    public interface IActionAggregator
    {
        bool CanUndo { get; }
        bool CanRedo { get; }
        bool HasActions { get; }

        void Do(IUserAction action);
        void Undo();
        void Redo();
        void Reset();
        void Clear();
        bool HaveChangesForItem(ConnectionAddressModel source);
        void ResetSourceChanges(ConnectionAddressModel source);
    }
}
