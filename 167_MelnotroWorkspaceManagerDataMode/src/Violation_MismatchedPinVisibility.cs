/*
 * Records a pin that is visible in one sub-part and hidden in another. The constructor stores both
 * pins, registers them and places the violation at the first. GetState_ErrorDetails returns a
 * fixed sentence, so which pins are involved is carried only by the related objects and the
 * location.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_MismatchedPinVisibility : Violation
{
    /// <summary>
    /// Pin1 is the pin whose location is used.
    /// </summary>
    public Pin Pin1 = null;
    public Pin Pin2 = null;
//---------------------------------------------------------------------------
public Violation_MismatchedPinVisibility (Connective aDocument, Pin aPin1, Pin aPin2)
        : base(aDocument, RT_Workspace.TErrorKind.eError_MismatchedPinVisibility)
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
    return "Pin is visible in one sub-part and hidden in another sub-part";
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
