/*
 * Reports a harness connector whose harness type is empty or contains any of the characters [ ] {
 * } . or :. Each failing connector raises one violation, and the violation's sub-kind says which
 * rule failed.
 */
using System;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Harnesses;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Harnesses
{
	public class HarnessConnectorNameSyntaxCheck : SchematicViolationCheck
	{
		public HarnessConnectorNameSyntaxCheck()
			: base(TErrorKind.HarnessConnectorNameSyntax)
		{
		}

		public override void Visit(HarnessConnector harnessConnector)
		{
			string harnessType = harnessConnector.GetHarnessType();
			// An empty type is reported as eEmpty and skips the character test, so a connector
			// never gets both sub-kinds.
			if (harnessType.Length == 0)
			{
				AddViolation(new HarnessConnectorNameSyntax(TErrorKind.HarnessConnectorNameSyntax, harnessConnector, HarnessConnectorNameSyntax.SyntaxErrorKind.eEmpty), Suppression.GetNoErcsCollectiveInfo(harnessConnector));
			}
			else if (harnessType.IndexOfAny(new char[6] { '[', ']', '{', '}', '.', ':' }) != -1)
			{
				AddViolation(new HarnessConnectorNameSyntax(TErrorKind.HarnessConnectorNameSyntax, harnessConnector, HarnessConnectorNameSyntax.SyntaxErrorKind.eIllegalCharacter), Suppression.GetNoErcsCollectiveInfo(harnessConnector));
			}
		}
	}
}
