/*
 * For each requested pin, in order, collects every virtual pin result that matches both the given
 * model and that pin. A pin with no result aborts the lookup with an exception; an empty pin list
 * gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDNA.DataModel
{
	public static class CompPinResultUtils
	{
		public static IEnumerable<VirtualPinResult> GetPinsResult(CompPinModel pinModel, IEnumerable<VirtualPinResult> pinResults, IEnumerable<PinObject> pins)
		{
			var results = new List<VirtualPinResult>();
			foreach (var pin in pins)
			{
				// More than one match for a pin is kept in full, so the result can hold more
				// entries than there are pins.
				var findResults = pinResults.Where(x => x.PinModel == pinModel && x.Pin == pin);
				if (findResults.Count() > 0)
				{
					results.AddRange(findResults);
				}
				else
				{
					throw new Exception("Can not find pin result for: " + pin.Descriptor);
				}
			}
			return results;
		}
	}
}
