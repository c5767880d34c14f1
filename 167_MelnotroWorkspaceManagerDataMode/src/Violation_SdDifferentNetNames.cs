/*
 * Reports a pin whose net name in this design differs from the net name found in a child project
 * module for a given connection designator. The pin and module are related objects. All three
 * names are stored so the message can quote them.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Violation_SdDifferentNetNames : Violation
{
	public Pin Pin { get; }

	public DMSystemDesignModule Module { get; }

	public string NetName { get; }

	public string ExternalNetName { get; }

	public string ConnectionDesignator { get; }

	public Violation_SdDifferentNetNames(Connective aDocument, Pin aPin, DMSystemDesignModule aModule, string aNetName, string aExternalNetName, string aConnectionDesignator)
		: base(aDocument, TErrorKind.SdDifferentNetNames)
	{
		Pin = aPin;
		Module = aModule;
		NetName = aNetName;
		ExternalNetName = aExternalNetName;
		ConnectionDesignator = aConnectionDesignator;
		AddRelatedObject(Pin);
		AddRelatedObject(Module);
	}

	public override string GetState_ErrorDetails()
	{
		return $"Net Name \"{NetName}\" for connection \"{ConnectionDesignator}\" does not match with Net \"{ExternalNetName}\" of \"{Pin.GetState_TreeDescriptorString()}\" in child project \"{Module.GetState_TreeDescriptorString()}\"";
	}
}
