/*
 * Reports a harness signal whose context carries a null or empty harness type. It raises one
 * violation that highlights the signal's wires, ports and sheet entries.
 */
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Harnesses;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Harnesses
{
	public class HarnessNetMissingHarnessTypeCheck : ProjectViolationCheck
	{
		public HarnessNetMissingHarnessTypeCheck()
			: base(TErrorKind.HarnessNetMissingHarnessType)
		{
		}

		public override void VisitHarnessSignal(SignalInfo signal)
		{
			// Signals with any other context, or with a non-empty type, pass without a violation.
			if (signal.Context is HarnessSignalContext { HarnessType: null or { Length: 0 } })
			{
				List<CoreObject> objectsToHighlight = new List<CoreObject>();
				// Objects of other kinds are not highlighted. The list may end up empty, and the
				// violation is still added.
				foreach (ObjectInfo @object in signal.Objects)
				{
					CoreObject coreObject = @object.Value;
					if (coreObject is ConnectionLink connectionLink)
					{
						objectsToHighlight.Add(connectionLink);
						continue;
					}
					if (coreObject is Port port)
					{
						objectsToHighlight.Add(port);
						continue;
					}
					SheetEntry sheetEntry;
					if ((sheetEntry = coreObject as SheetEntry) == null)
					{
						continue;
					}
					objectsToHighlight.Add(sheetEntry);
				}
				AddViolation(new HarnessNetMissingHarnessType(TErrorKind.HarnessNetMissingHarnessType, objectsToHighlight), SuppressionProvider.GetNoErcsCollectiveInfo(signal));
			}
		}
	}
}
