/*
 * Records a pin that is missing from a component display mode. The constructor stores the pin and
 * the mode and registers the pin's part, not the pin, as the related object, leaving the location
 * unset. The message names the pin, the mode (through InstanceUtils.GetState_ModeName) and the
 * part.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_MissingPinInComponentDisplayMode : Violation
{
    public Pin Pin { get; private set; }
    public byte Mode { get; private set; }
//---------------------------------------------------------------------------
public Violation_MissingPinInComponentDisplayMode (Connective aDocument, Pin aPin, byte aMode)
        : base(aDocument, RT_Workspace.TErrorKind.eError_MissingPinInComponentDisplayMode)
{
    this.Pin = aPin;
    this.Mode = aMode;

    // Pin.Part must be non-null, both here and later when the message reads its descriptor.
    AddRelatedObject(this.Pin.Part);
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    return "Missing " + this.Pin.GetState_TreeDescriptorString() + " in " + InstanceUtils.GetState_ModeName(this.Mode) + " of part "
        + this.Pin.Part.GetState_TreeDescriptorString();
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
