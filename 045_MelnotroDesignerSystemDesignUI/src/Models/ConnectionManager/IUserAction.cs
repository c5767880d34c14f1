namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager
{
    /// <summary>
    /// One undoable edit of the connection manager, made on a connection.
    /// </summary>
    public interface IUserAction
    {
        ConnectionAddressModel Source { get; }

        void ExecuteAction();

        void RollbackAction();

        bool CanApply(ConnectionAddressModel source);
    }
}
