/*
 * Carries an error kind and a message, both chosen by the caller. No related objects or location
 * are set. GetState_ErrorDetails returns the stored string unchanged, so a null or empty string
 * becomes the detail text as it is.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_GenericViolation : Violation
{
    public string ErrorString { get; private set; }
//---------------------------------------------------------------------------
public Violation_GenericViolation (Connective aDocument, RT_Workspace.TErrorKind aErrorKind, string aErrorString)
        : base(aDocument, aErrorKind)
{
    this.ErrorString = aErrorString;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    return this.ErrorString;
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
