/*
 * Reports a harness signal on which more than one harness type appears, comparing types without
 * regard to case. For each signal it collects the types of typed objects at the top of a harness,
 * plus every wire for highlighting. The two fields are cleared and reused for each signal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Harnesses;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Harnesses
{
	public class MultipleHarnessTypesOnHarnessNetCheck : ProjectViolationCheck
	{
		private readonly HashSet<string> harnessTypes = new HashSet<string>(17, StringComparer.OrdinalIgnoreCase);

		private readonly List<CoreObject> objectsList = new List<CoreObject>(10);

		public MultipleHarnessTypesOnHarnessNetCheck()
			: base(TErrorKind.MultipleHarnessTypesOnHarnessNet)
		{
		}

		public override void VisitHarnessSignal(SignalInfo signal)
		{
			if (!(signal.Context is HarnessSignalContext))
			{
				return;
			}
			harnessTypes.Clear();
			objectsList.Clear();
			foreach (ObjectInfo @object in signal.Objects)
			{
				CoreObject value = @object.Value;
				if (value is IHasHarnessType hasHarnessType)
				{
					HarnessEntriesPath harnessEntriesPath = @object.HarnessEntriesPath;
					// Objects with a null or non-empty entries path are skipped, so neither the
					// object nor its type is collected.
					if (harnessEntriesPath != null && harnessEntriesPath.IsEmpty())
					{
						objectsList.Add(@object.Value);
						harnessTypes.Add(hasHarnessType.GetHarnessType());
					}
				}
				else if (value is ConnectionLink item)
				{
					objectsList.Add(item);
				}
			}
			if (harnessTypes.Count > 1)
			{
				string[] array = harnessTypes.ToArray();
				// Sorting gives the violation's type list an order that does not depend on the
				// set's internal order.
				Array.Sort(array);
				AddViolation(new MultipleHarnessTypesOnHarnessNet(TErrorKind.MultipleHarnessTypesOnHarnessNet, objectsList.ToArray(), array), SuppressionProvider.GetNoErcsCollectiveInfo(signal));
			}
		}
	}
}
