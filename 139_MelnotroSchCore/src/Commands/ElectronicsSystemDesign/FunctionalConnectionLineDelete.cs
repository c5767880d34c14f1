/*
 * Deletes a functional connection line after unlinking it from the functional blocks at its two
 * end junctions. The base DeleteObject then removes the line.
 */
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.ElectronicsSystemDesign;

public class FunctionalConnectionLineDelete : DeleteObject
{
	public FunctionalConnectionLineDelete(Layer2Id objectId) : base(objectId)
	{
	}

	public override void Execute(Editor.ModelEditHandler editHandler)
	{
		if (editHandler.GetObject(ObjectId) is FunctionalConnectionLine functionalConnectionLine)
		{
			// An end is cleared only when it has a pin and that pin id resolves to a
			// FunctionalBlock. If the id resolves to anything else, the junction keeps its pin.
			if (functionalConnectionLine.EndJunction1.HasPin())
			{
				var fbId = functionalConnectionLine.EndJunction1.PinId;
				if (editHandler.GetObject(fbId) is FunctionalBlock fb)
				{
					fb.DisconnectConnection(functionalConnectionLine.Id);
					functionalConnectionLine.EndJunction1.Disconnect();
				}
			}

			// The second end is handled on its own, so a line attached to one block at both ends
			// is removed from that block twice.
			if (functionalConnectionLine.EndJunction2.HasPin())
			{
				var fbId = functionalConnectionLine.EndJunction2.PinId;
				if (editHandler.GetObject(fbId) is FunctionalBlock fb)
				{
					fb.DisconnectConnection(functionalConnectionLine.Id);
					functionalConnectionLine.EndJunction2.Disconnect();
				}
			}
		}

		base.Execute(editHandler);
	}
}
