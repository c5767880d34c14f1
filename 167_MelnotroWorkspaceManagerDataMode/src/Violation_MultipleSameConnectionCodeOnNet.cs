/*
 * Records a net carrying several net items with the same connection code. The constructor
 * registers the net, then each non-null item whose code equals the given one, and places the
 * violation at the first match. The suppression check, the No ERC directive test and the error
 * level all treat the code as a pair with itself.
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
internal class Violation_MultipleSameConnectionCodeOnNet : Violation
{
    public Net Net { get; private set; }
    public RT_Workspace.TConnectionCode ConnectionCode { get; private set; }
//---------------------------------------------------------------------------
public Violation_MultipleSameConnectionCodeOnNet (Connective aDocument, Net aNet, RT_Workspace.TConnectionCode aConnectionCode)
        : base(aDocument, RT_Workspace.TErrorKind.eError_MultipleSameConnectionCodeOnNet)
{
    this.Net = aNet;
    this.ConnectionCode = aConnectionCode;

    AddRelatedObject(this.Net);
    // The loop starts at 0, so every item in NetItems is checked.
    for (int i = 0, count = this.Net.NetItems.Count; i < count; ++i)
    {
        var netItem = (NetItem)this.Net.NetItems[i];
        // Null entries in NetItems are skipped. Only items whose code matches exactly become
        // related objects.
        if (netItem != null && netItem.GetState_ConnectionCode() == this.ConnectionCode)
            AddRelatedObject(netItem);
    }

    // Index 0 is the net, so a count above 1 means at least one matching item exists. Otherwise no
    // location is set.
    if (RelatedObjects.Count > 1)
        this.Location = ((Connective)this.RelatedObjects[1]).Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    // cConnectionCodeStrings is indexed by the code, and an "s" is appended to the label. The loop
    // from 1 lists the matched items, separated by commas.
    var result = "Net " + this.Net.GetState_FullNetName() + " contains multiple " + RT_Workspace.Consts.cConnectionCodeStrings[ConnectionCode] + "s (";

    for (int i = 1, count = RelatedObjects.Count; i < count; ++i)
    {
        result += ((Connective)RelatedObjects[i]).GetState_TreeDescriptorString();
        if (i != RelatedObjects.Count - 1)
            result += ",";
    }

    return result + ")";
}
//---------------------------------------------------------------------------
protected override bool IsSuppressed()
{
    return Net.IsConnectionPairSuppressed(ConnectionCode, ConnectionCode);
}
//---------------------------------------------------------------------------
public override bool IsNoERCASuppressor(Directive aDirective)
{
    // The directive's pair string is parsed into a 17 by 17 grid indexed by connection code. Only
    // the diagonal cell for this code decides suppression, so the code's integer value must be
    // below 17. A directive without a SCH entity, or one not marked No ERC, returns false.
    var conn_pairs = new bool[17, 17];
    bool result = false;
    if (aDirective.SCHEntity != null && ((DirectiveSCHEntity)aDirective.SCHEntity).IsNoERC)
    {
        WorkspaceUtils.SetConnectionPairArrayFromString(ref conn_pairs, ((DirectiveSCHEntity)aDirective.SCHEntity).StrConnectionPairsToSuppress);
        result = conn_pairs[(int)ConnectionCode, (int)ConnectionCode];
    }

    return result;
}
//---------------------------------------------------------------------------
public override RT_ClientServerInterface.TErrorLevel ErrorLevel()
{
    return GetReportingLevelForConnection(Net, ConnectionCode, ConnectionCode);
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
