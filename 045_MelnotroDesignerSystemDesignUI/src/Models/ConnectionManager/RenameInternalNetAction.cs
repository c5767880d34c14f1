/*
 * Renames a connection's wire net in a way that can be undone. ExecuteAction stores the current
 * WireNetName before writing the new one, and RollbackAction writes that stored name back, so
 * rollback restores the name seen at execution.
 */
namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager;

public class RenameInternalNetAction : IUserAction
{
    private readonly string newValue;
    private string netName;

    public RenameInternalNetAction(ConnectionAddressModel source, string newValue)
    {
        Source = source;
        this.newValue = newValue;
    }

    public ConnectionAddressModel Source { get; }

    public bool CanApply(ConnectionAddressModel source)
    {
        return ReferenceEquals(source, Source);
    }

    public void ExecuteAction()
    {
        netName = Source.WireNetName;
        Source.WireNetName = newValue;
    }

    public void RollbackAction()
    {
        Source.WireNetName = netName;
    }
}
