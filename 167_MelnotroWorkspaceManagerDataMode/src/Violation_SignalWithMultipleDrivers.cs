/*
 * Reports a signal, or one bit of it, driven from more than one place. The constructor collects
 * the driving net items for that bit as related objects. The message lists each of them by tree
 * descriptor.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Violation_SignalWithMultipleDrivers : Violation
{
	public Signal Signal { get; private set; }

	public int Bit { get; private set; }

	public Violation_SignalWithMultipleDrivers(Connective aDocument, Signal aSignal, int aBit)
		: base(aDocument, TErrorKind.SignalWithMultipleDrivers)
	{
		Signal = aSignal;
		Bit = aBit;
		AddRelatedNets();
	}

	public override string GetState_ErrorDetails()
	{
		string signalName = Signal.GetName();
		// A negative bit means the whole signal; otherwise the index is appended, so "DATA" with
		// bit 3 shows as "DATA[3]".
		if (Bit >= 0)
		{
			signalName = signalName + "[" + Bit.ToString() + "]";
		}
		string details = "Signal " + signalName + " has multiple drivers (";
		int i = 0;
		for (int count = RelatedObjects.Count; i < count; i++)
		{
			details += ((Connective)RelatedObjects[i]).GetState_TreeDescriptorString();
			// A comma goes between entries but not after the last, giving "(A,B)" for two drivers.
			if (i != RelatedObjects.Count - 1)
			{
				details += ",";
			}
		}
		details += ")";
		return details;
	}

	private void AddRelatedNets()
	{
		ConnectiveList connectiveList = new ConnectiveList();
		try
		{
			// Driver net items for the given bit are gathered into a temporary list and copied
			// into the related objects.
			Signal.AddDriverNetItemsToList(connectiveList, Bit);
			AddRelatedObjectsFromAnotherList(connectiveList);
		}
		finally
		{
			connectiveList = null;
		}
	}
}
