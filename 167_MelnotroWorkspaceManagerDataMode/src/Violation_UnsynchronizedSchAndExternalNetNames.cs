/*
 * Reports a pin whose external net name differs from its schematic net name. The pin and the other
 * pins of its net are related objects, and the violation sits at the pin.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Violation_UnsynchronizedSchAndExternalNetNames : Violation
{
	public Pin Pin;

	public Net Net;

	public string ExternalNetName;

	public Violation_UnsynchronizedSchAndExternalNetNames(Connective aDocument, Pin aPin, Net aNet, string aExternalNetName)
		: base(aDocument, TErrorKind.UnsynchronizedSchAndExternalNetNames)
	{
		Pin = aPin;
		Net = aNet;
		ExternalNetName = aExternalNetName;
		AddRelatedObject(Pin);
		if (Net != null)
		{
			int i = 0;
			for (int count = Net.Pins().Count; i < count; i++)
			{
				// Null entries and the reported pin itself are skipped, so the pin is related only
				// once.
				if (Net.Pins()[i] != null && Net.Pins()[i] != (object)Pin)
				{
					AddRelatedObject((Connective)Net.Pins()[i]);
				}
			}
		}
		Location = Pin.Location;
	}

	public override string GetState_ErrorDetails()
	{
		// A pin with no net shows as "No Net" in the message.
		string netName = Net?.GetState_FullNetName() ?? "No Net";
		return $"External ({ExternalNetName}) and Schematic ({netName}) Net Names are Unsynchronized for \"{Pin.GetState_TreeDescriptorString()}\"";
	}
}
