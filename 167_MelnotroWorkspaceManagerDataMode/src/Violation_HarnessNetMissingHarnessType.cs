/*
 * Flags a harness net that has no harness type. The constructor registers the net, then each of
 * its lines, then each net item, casting every entry to Connective. No location is set. The detail
 * text is a fixed sentence, so the affected objects can only be reached through the related-object
 * list.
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
internal class Violation_HarnessNetMissingHarnessType : Violation
{
    public Net Net { get; private set; }
//---------------------------------------------------------------------------
public Violation_HarnessNetMissingHarnessType (Connective aDocument, Net aNet)
        : base(aDocument, RT_Workspace.TErrorKind.HarnessNetMissingHarnessType)
{
    this.Net = aNet;
    AddRelatedObject(aNet);
    for (int i = 0, count = aNet.Lines.Count; i < count; ++i)
        AddRelatedObject((Connective)aNet.Lines[i]);
    for (int i = 0, count = aNet.NetItems.Count; i < count; ++i)
        AddRelatedObject((Connective)aNet.NetItems[i]);
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    return "Missing Harness Type on Signal Harness";
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
