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
			// Fires only for harness signals whose context carries a null or empty harness type;
			// other contexts are ignored.
			if (signal.Context is HarnessSignalContext { HarnessType: null or { Length: 0 } })
			{
				List<CoreObject> list = new List<CoreObject>();
				// Only connection links, ports and sheet entries are gathered as the objects to
				// highlight; everything else on the signal is left out.
				foreach (ObjectInfo @object in signal.Objects)
				{
					CoreObject value = @object.Value;
					if (value is ConnectionLink item)
					{
						list.Add(item);
						continue;
					}
					if (value is Port item2)
					{
						list.Add(item2);
						continue;
					}
					SheetEntry item3;
					if ((item3 = value as SheetEntry) == null)
					{
						continue;
					}
					list.Add(item3);
				}
				AddViolation(new HarnessNetMissingHarnessType(TErrorKind.HarnessNetMissingHarnessType, list), SuppressionProvider.GetNoErcsCollectiveInfo(signal));
			}
		}
	}
}
