/*
 * Conflict recording a pin's earlier and current net name. It overrides only CreateInstance, so it
 * inherits the base object adapter.
 */
namespace Melnotro.WorkspaceManager.DataModel;

internal class DMSystemDesignPinNetNameConflict : DMSystemDesignConflict
{
    public string OldValue { get; set; }
    public string CurrentValue { get; set; }

    public DMSystemDesignPinNetNameConflict(Connective aDocument) : base(aDocument)
    {
    }

    protected override DMSystemDesignObject CreateInstance(Connective aOwnerDocument)
    {
        return new DMSystemDesignPinNetNameConflict(aOwnerDocument);
    }
}
