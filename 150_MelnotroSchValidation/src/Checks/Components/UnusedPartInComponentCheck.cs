/*
 * Reports multi-part components that have fewer sub-parts placed than the component implements.
 * Alternate parts are skipped. When placed sub-parts fall short of the implemented count, the
 * check lists each implemented slot that is not in use and adds one violation for the component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Components;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Components
{
	public class UnusedPartInComponentCheck : ProjectViolationCheck
	{
		public UnusedPartInComponentCheck() : base(new TErrorKind[] { TErrorKind.eErrorKind_UnusedPartInComponent } )
		{
		}

		public override void Visit(IPartInfo partInfo)
		{
			if (!partInfo.IsAlternatePart && partInfo is MultiPartInfo multipartInfo)
			{
				Check(multipartInfo);
			}
		}

		private void Check(MultiPartInfo multiPartInfo)
		{
			// If the sub-parts are not an IList<PartInfo>, the cast yields null and nothing is
			// reported.
			var subParts = multiPartInfo.GetSubParts() as IList<PartInfo>;

			int implementedSubPartsCount = multiPartInfo.Part.ImplementedSubPartsCount;
			if (subParts != null && subParts.Count < implementedSubPartsCount)
			{
				var unplacedSlots = new List<int>();
				// Example: implemented slots 1 to 4 and used slots 1 and 3 give unplaced slots 2
				// and 4.
				unplacedSlots.AddRange(multiPartInfo.Part.ImplementedSubParts.Except(multiPartInfo.GetUsedSlots()));

				// Suppression information is combined from every placed sub-part.
				NoErcsCollectiveInfo noErcsCollectiveInfo = GetNoErcInfoAll(subParts.Select(subPart => subPart.Part));
				AddViolation(new UnusedPartInComponent(TErrorKind.eErrorKind_UnusedPartInComponent, subParts, unplacedSlots),
					noErcsCollectiveInfo);
			}
		}
	}
}
