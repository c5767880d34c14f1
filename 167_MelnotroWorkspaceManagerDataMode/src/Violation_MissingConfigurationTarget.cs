/*
 * Records a configuration that targets no device. The constructor only stores the configuration;
 * it sets no related objects and no location. GetState_ErrorDetails casts the stored value to
 * Configuration to read its Name, so callers must pass a Configuration instance or the cast fails
 * when the message is built.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
using Melnotro.WorkspaceManager.Core;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_MissingConfigurationTarget : Violation
{
    public Connective Configuration = null;
//---------------------------------------------------------------------------
public Violation_MissingConfigurationTarget (Connective aDocument, Connective aConfiguration)
        : base(aDocument, RT_Workspace.TErrorKind.eError_MissingConfigurationTarget)
{
    this.Configuration = aConfiguration;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    return "Configuration " + ((Configuration)this.Configuration).Name + " does not target any device";
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
