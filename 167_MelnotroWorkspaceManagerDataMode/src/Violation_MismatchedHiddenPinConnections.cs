/*
 * Records two pins whose hidden connections do not match. The constructor keeps both pins,
 * registers them as related objects and places the violation at the first pin. The detail text
 * names both pins by their tree descriptors.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_MismatchedHiddenPinConnections : Violation
{
    /// <summary>
    /// Pin1 supplies the location. Both pins appear in the message, Pin1 first.
    /// </summary>
    public Pin Pin1 = null;
    public Pin Pin2 = null;
//---------------------------------------------------------------------------
public Violation_MismatchedHiddenPinConnections (Connective aDocument, Pin aPin1, Pin aPin2)
        : base(aDocument, RT_Workspace.TErrorKind.eError_MismatchedHiddenPinConnections)
{
    this.Pin1 = aPin1;
    this.Pin2 = aPin2;

    AddRelatedObject(this.Pin1);
    AddRelatedObject(this.Pin2);
    this.Location = this.Pin1.Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    return "Mismatched hidden pin connections " + this.Pin1.GetState_TreeDescriptorString() + " and " + this.Pin2.GetState_TreeDescriptorString();
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
