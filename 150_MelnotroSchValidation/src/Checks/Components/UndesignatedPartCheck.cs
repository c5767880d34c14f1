/*
 * Adds one undesignated-part violation for each part whose designator is empty or contains '?'.
 * For example, "U?" is flagged and "U1" is not. Suppression information is taken from the part
 * itself.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Validation.Violations.Components;
using Melnotro.Sch.Validation.CheckEngine;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Components
{
	public class UndesignatedPartCheck : SchematicViolationCheck
	{
		public UndesignatedPartCheck() : base(new TErrorKind[]{ TErrorKind.eErrorKind_UndesignatedPart })
		{
		}

		public override void Visit(Part part)
		{
			if (part.Designator.Length == 0 || part.Designator.IndexOf('?') != -1)
			{
				AddViolation(new UndesignatedPart(part), Suppression.GetNoErcsCollectiveInfo(part));
			}
		}
	}
}
