/*
 * Refreshes pin-related state for one model object. For a part, it rebinds each existing pin's sch
 * data to the matching pin of the part's current variant, matched by designator. For a connection
 * attached to exactly one pin, it moves the whole connection by the offset between that pin and
 * the connection's junction on it. Objects of any other type are left unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Utils;

namespace Melnotro.Sch.Core.Commands;

internal class UpdatePinsForReroute : Editor.Command
{
	private readonly Layer2Id partId;

	public UpdatePinsForReroute(Layer2Id partId)
	{
		this.partId = partId;
	}

	public override void Execute(Editor.ModelEditHandler editHandler)
	{
		var editedObject = editHandler.GetObject(partId);

		if (editedObject is Part)
		{
			var part = (Part)editedObject;
			var componentData = part.SchData;
			// A pin is selected when it belongs to the current part id or to id 0, and is either
			// visible or hidden with a net name. When the component has more than one display
			// mode, the pin must also belong to the current display mode.
			var newPins = componentData.GetDisplayModeCount() > 1 ? componentData.GetObjects<Sch.Interfaces.Objects.ISchDataPin>(x => x.GetOwnerPartDisplayMode() == componentData.GetDisplayMode() && (x.GetOwnerPartId() == componentData.GetCurrentPartID() || x.GetOwnerPartId() == 0) && (!x.GetIsHidden() || x.GetHiddenNetName() != null)) : componentData.GetObjects<Sch.Interfaces.Objects.ISchDataPin>(x => (x.GetOwnerPartId() == componentData.GetCurrentPartID() || x.GetOwnerPartId() == 0) && (!x.GetIsHidden() || x.GetHiddenNetName() != null));

			// Designators are compared ignoring case, and TryAdd keeps the first pin seen for a
			// repeated designator.
			Dictionary<string, Sch.Interfaces.Objects.ISchDataPin> pinDict = new Dictionary<string, Sch.Interfaces.Objects.ISchDataPin>(StringComparer.OrdinalIgnoreCase);
			foreach (var pin in newPins)
			{
				// pins with the same designator are shorted
				pinDict.TryAdd(pin.GetDesignator(), pin);
			}

			foreach (var pin in part.GetPins(false))
			{
				// Pins whose designator has no match keep their old data.
				if (pinDict.TryGetValue(pin.SchData.GetDesignator(), out var newPin))
				{
					pin.SetSchData(newPin);
				}
			}

			return;
		}
		else if (editedObject is Connection)
		{
			var connection = (Connection)editedObject;
			using PooledObjectsReturnScope scopedList = new PooledObjectsReturnScope();
			var pins = connection.GetConnectedPins(editHandler, scopedList);
			// With zero or several connected pins, the connection stays where it is.
			if (pins.Count == 1)
			{
				var pin = pins[0];
				var endJunction = connection.GetJunctions().FirstOrDefault(j => j.PinId == pin.Id);
				if (endJunction != null)
				{
					var offset = Point.Diff(pin.Location, endJunction.Location);
					// The whole connection moves by the offset, not just the end junction.
					connection.MoveBy(offset.X, offset.Y);
				}
			}

			return;
		}
	}
}
