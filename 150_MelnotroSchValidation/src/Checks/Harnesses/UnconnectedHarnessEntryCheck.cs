/*
 * Adds one violation for every entry of a harness connector that has no connection. Suppression
 * info is looked up for the entry itself, not the connector.
 */
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Harnesses;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Harnesses
{
	public class UnconnectedHarnessEntryCheck : SchematicViolationCheck
	{
		public UnconnectedHarnessEntryCheck()
			: base(TErrorKind.UnconnectedHarnessEntry)
		{
		}

		public override void Visit(HarnessConnector harnessConnector)
		{
			foreach (HarnessEntry item in from entry in harnessConnector.GetHarnessEntries()
				where !entry.HasConnection()
				select entry)
			{
				NoErcsCollectiveInfo noErcsCollectiveInfo = Suppression.GetNoErcsCollectiveInfo(item);
				AddViolation(new UnconnectedHarnessEntry(item), noErcsCollectiveInfo);
			}
		}
	}
}
