/*
 * Records a harness definition that conflicts with open-bus components. The constructor registers
 * the definition first, then each component in list order, and places the violation at the
 * definition. The message casts the stored definition to HarnessDefinition to print its HarnessID.
 */
using System.Collections.Generic;

using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
using Melnotro.WorkspaceManager.Core;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_OpenBusConflictingHarnessDefinitions : Violation
{
    public Connective HarnessDefinition = null;
//---------------------------------------------------------------------------
public Violation_OpenBusConflictingHarnessDefinitions(Connective aDocument, Connective aHarnessDefinition, List<Connective> aOBComponents)
    : base(aDocument, RT_Workspace.TErrorKind.eConflictingHarnessDefinition)
{
    this.HarnessDefinition = aHarnessDefinition;
    AddRelatedObject(this.HarnessDefinition);
    // An empty component list leaves the definition as the only related object.
    for (int i = 0, count = aOBComponents.Count; i < count; i++)
        AddRelatedObject(aOBComponents[i]);
    this.Location = aHarnessDefinition.Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    return "Conflicting Harness Definition for " + ((HarnessDefinition)this.HarnessDefinition).HarnessID;
}
}
// class
}
// namespace
