/*
 * Records a configuration that targets conflicting devices through two part constraint groups. The
 * constructor stores the results of Clone(null) for the configuration and both groups instead of
 * the passed objects. It registers no related objects and sets no location. The message casts the
 * stored values back to Configuration and ConstraintGroup to read Name and TargetId.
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
internal class Violation_MultipleConfigurationTargets : Violation
{
    public Connective Configuration = null;
    public Connective PartConstraintGroup1 = null;
    public Connective PartConstraintGroup2 = null;
//---------------------------------------------------------------------------
public Violation_MultipleConfigurationTargets (Connective aDocument, Connective aConfiguration, Connective aPartConstraintGroup1, Connective aPartConstraintGroup2)
        : base(aDocument, RT_Workspace.TErrorKind.eError_MultipleConfigurationTargets)
{
    // Each argument must be non-null because Clone is called on it. Each clone must also be
    // castable to Connective here, and later to Configuration or ConstraintGroup when the message
    // is built.
    this.Configuration = (Connective)aConfiguration.Clone(null);
    this.PartConstraintGroup1 = (Connective)aPartConstraintGroup1.Clone(null);
    this.PartConstraintGroup2 = (Connective)aPartConstraintGroup2.Clone(null);
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    return "Configuration " + ((Configuration)this.Configuration).Name + " targets conflicting devices: " + ((ConstraintGroup)this.PartConstraintGroup1).TargetId + " and " + ((ConstraintGroup)this.PartConstraintGroup2).TargetId;
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
