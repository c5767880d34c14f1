/*
 * Records a pin that appears in a component display mode where it should not. The constructor
 * stores the pin and the mode number and registers the pin's owning part, not the pin itself, as
 * the related object. No location is assigned. The detail text names the pin, the mode (through
 * InstanceUtils.GetState_ModeName) and the part.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_ExtraPinInComponentDisplayMode : Violation
{
    public Pin Pin { get; private set; }
    /// <summary>
    /// The display-mode number is stored as given. It is turned into a name only when the message
    /// is built.
    /// </summary>
    public byte Mode { get; private set; }
//---------------------------------------------------------------------------
public Violation_ExtraPinInComponentDisplayMode (Connective aDocument, Pin aPin, byte aMode)
        : base(aDocument, RT_Workspace.TErrorKind.eError_ExtraPinInComponentDisplayMode)
{
    this.Pin = aPin;
    this.Mode = aMode;

    AddRelatedObject(this.Pin.Part);
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    return "Extra " + this.Pin.GetState_TreeDescriptorString() + " in " + InstanceUtils.GetState_ModeName(this.Mode) + " of part "
        + this.Pin.Part.GetState_TreeDescriptorString();
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
