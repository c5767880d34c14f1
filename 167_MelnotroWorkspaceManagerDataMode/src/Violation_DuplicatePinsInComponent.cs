/*
 * Records two pins inside one component that duplicate each other. The constructor stores both
 * pins, registers them as related objects and places the violation at the first pin.
 * GetState_ErrorDetails names both pins by their tree descriptors.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_DuplicatePinsInComponent : Violation
{
    /// <summary>
    /// Both pins are assigned in the constructor. Pin1 also supplies the violation's location, and
    /// it is printed first in the message.
    /// </summary>
    public Pin Pin1 = null;
    public Pin Pin2 = null;
//---------------------------------------------------------------------------
public Violation_DuplicatePinsInComponent (Connective aDocument, Pin aPin1, Pin aPin2)
        : base(aDocument, RT_Workspace.TErrorKind.eError_DuplicatePinsInComponent)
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
    return "Duplicate pins in component " + this.Pin1.GetState_TreeDescriptorString() + " and " + this.Pin2.GetState_TreeDescriptorString();
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
