/*
 * Reports a net carrying an undefined harness type name. The net and its items whose harness type
 * matches that ID become related objects.
 */
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Violation_UnknownHarnessDefinitionName_OnNet : Violation
{
	public string HarnessID { get; private set; }

	public Net Net { get; private set; }

	public Violation_UnknownHarnessDefinitionName_OnNet(Connective aDocument, Net aNet, string aHarnessID)
		: base(aDocument, TErrorKind.UnknownHarnessDefinitionName)
	{
		HarnessID = aHarnessID;
		Net = aNet;
		AddRelatedObject(aNet);
		int i = 0;
		for (int count = aNet.NetItems.Count; i < count; i++)
		{
			NetItem netItem = (NetItem)aNet.NetItems[i];
			// The comparison uses StringUtils.SameText, and items with any other harness type are
			// skipped.
			if (StringUtils.SameText(netItem.HarnessType, HarnessID))
			{
				AddRelatedObject(netItem);
			}
		}
	}

	public override string GetState_ErrorDetails()
	{
		return "Unknown Harness Type " + HarnessID;
	}
}
