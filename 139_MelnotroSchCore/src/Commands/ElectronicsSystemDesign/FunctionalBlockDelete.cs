/*
 * Deletes a functional block after detaching every functional connection line whose end junction
 * points at it. The actual removal is then left to the base DeleteObject.
 */
using System.Linq;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.ElectronicsSystemDesign;

internal class FunctionalBlockDelete : DeleteObject
{
	public FunctionalBlockDelete(Layer2Id objectId) : base(objectId)
	{
	}

	public override void Execute(Editor.ModelEditHandler editHandler)
	{
		if (editHandler.GetObject(ObjectId) is Design.ElectronicsSystemDesign.FunctionalBlock functionalBlock)
		{
			// ToList builds a separate list of ids, because DisconnectConnection changes the
			// block's own collection inside the loop.
			foreach (var connectionId in functionalBlock.ConnectionsIds.ToList())
			{
				var fcl = editHandler.GetObject(connectionId) as Design.ElectronicsSystemDesign.FunctionalConnectionLine;
				if (fcl == null)
					continue;

				if (fcl.EndJunction1.PinId == ObjectId)
				{
					fcl.EndJunction1.Disconnect();
					functionalBlock.DisconnectConnection(fcl.Id);
				}

				// Both ends are checked independently, so a line with both ends on this block has
				// both junctions cleared.
				if (fcl.EndJunction2.PinId == ObjectId)
				{
					fcl.EndJunction2.Disconnect();
					functionalBlock.DisconnectConnection(fcl.Id);
				}
			}
		}

		base.Execute(editHandler);
	}
}
