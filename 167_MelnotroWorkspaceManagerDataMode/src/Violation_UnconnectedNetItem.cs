/*
 * Reports a net item that is connected to nothing. Besides the message, it decides suppression and
 * severity from the connection-pair rules. The item's connection code is paired with the
 * unconnected code, and that pair is checked against the logical net, any NoERC directive, and the
 * reporting-level settings.
 */
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Violation_UnconnectedNetItem : Violation
{
	public NetItem NetItem { get; private set; }

	public Violation_UnconnectedNetItem(Connective aDocument, NetItem aNetItem)
		: base(aDocument, TErrorKind.UnconnectedNetItem)
	{
		NetItem = aNetItem;
		AddRelatedObject(NetItem);
		Location = NetItem.Location;
	}

	public override string GetState_ErrorDetails()
	{
		return "Unconnected " + NetItem.GetState_TreeDescriptorString() + " at " + NetItem.GetLocationString();
	}

	protected override bool IsSuppressed()
	{
		// Suppressed only when the item resolves to a logical net and that net suppresses the pair
		// of this item's connection code and the unconnected code.
		Net net = ViolationManager.NetLogicalFromConnective(NetItem);
		return net != null && net.IsConnectionPairSuppressed(NetItem.GetState_ConnectionCode(), TConnectionCode.eCC_UnConnected);
	}

	public override bool IsNoERCASuppressor(Directive aDirective)
	{
		// The 17 by 17 grid holds one cell per pair of connection codes. It is filled from the
		// directive's suppression string.
		bool[,] connectionPairs = new bool[17, 17];
		bool suppresses = false;
		// Only NoERC directives carrying a schematic entity can suppress; all others return false.
		if (aDirective.SCHEntity != null && ((DirectiveSCHEntity)aDirective.SCHEntity).IsNoERC)
		{
			WorkspaceUtils.SetConnectionPairArrayFromString(ref connectionPairs, ((DirectiveSCHEntity)aDirective.SCHEntity).StrConnectionPairsToSuppress);
			// The row is the item's own connection code and the column is the unconnected code.
			suppresses = connectionPairs[(int)NetItem.GetState_ConnectionCode(), (int)TConnectionCode.eCC_UnConnected];
		}
		return suppresses;
	}

	public override TErrorLevel ErrorLevel()
	{
		return Violation.GetReportingLevelForConnection(NetItem, NetItem.GetState_ConnectionCode(), TConnectionCode.eCC_UnConnected);
	}
}
