/*
 * Reports a signal, or one bit of it, that nothing loads. All sub-net items of the signal object
 * become related objects. A non-negative bit is shown as an index, so "EN" with bit 2 reads
 * "EN[2]".
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Violation_SignalWithNoLoad : Violation
{
	public SignalObject SignalObject { get; private set; }

	public int Bit { get; private set; }

	public Violation_SignalWithNoLoad(Connective aDocument, SignalObject aSignalObject, int aBit)
		: base(aDocument, TErrorKind.SignalWithNoLoad)
	{
		SignalObject = aSignalObject;
		Bit = aBit;
		AddRelatedNets();
	}

	public override string GetState_ErrorDetails()
	{
		string signalName = SignalObject.GetName();
		if (Bit >= 0)
		{
			signalName = signalName + "[" + Bit.ToString() + "]";
		}
		return "Signal " + signalName + " has no load";
	}

	private void AddRelatedNets()
	{
		ConnectiveList connectiveList = new ConnectiveList();
		try
		{
			// All sub-net items are collected regardless of the bit.
			SignalObject.AddSubNetItemsToList(connectiveList);
			AddRelatedObjectsFromAnotherList(connectiveList);
		}
		finally
		{
			connectiveList = null;
		}
	}
}
