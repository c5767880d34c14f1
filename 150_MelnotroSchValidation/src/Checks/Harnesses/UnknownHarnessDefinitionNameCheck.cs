/*
 * Reports harness entries whose designator names a nested harness type the project does not
 * define. Visit(ProjectData) must run first to capture the definitions map. For each entry, the
 * connector's own type definition is searched for a nested item with the entry's designator. If
 * that item's type is not a known definition, a violation is raised.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Compilation;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model.Harness;
using Melnotro.Sch.Data.Project.Harness;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Harnesses;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Harnesses
{
	public class UnknownHarnessDefinitionNameCheck : SchematicViolationCheck
	{
		private IReadOnlyDictionary<string, HarnessConnectorDef> harnessDefs;

		public UnknownHarnessDefinitionNameCheck()
			: base(TErrorKind.UnknownHarnessDefinitionName)
		{
		}

		public override void Visit(ProjectData project)
		{
			harnessDefs = project.HarnessDefinitions.HarnessDefs;
		}

		public override void Visit(HarnessConnector harnessConnector)
		{
			string harnessType = harnessConnector.GetHarnessType();
			foreach (HarnessEntry harnessEntry in harnessConnector.GetHarnessEntries())
			{
				if (Schematic.IsMasked(harnessEntry))
				{
					continue;
				}
				string harnessEntryType = GetHarnessEntryType(harnessType, harnessEntry.Designator);
				// Null means no nested item matched, which includes the case where the connector's
				// own type is undefined, so no violation is raised.
				if (harnessEntryType != null && !harnessDefs.ContainsKey(harnessEntryType))
				{
					AddViolation(new UnknownHarnessDefinitionName(TErrorKind.UnknownHarnessDefinitionName, harnessEntry, harnessEntryType), Suppression.GetNoErcsCollectiveInfo(harnessEntry));
				}
			}
		}

		private string GetHarnessEntryType(string harnessType, string harnessEntryName)
		{
			if (!harnessDefs.TryGetValue(harnessType, out var value))
			{
				return null;
			}
			foreach (string item in value.Entries)
			{
				// Only nested items are considered, designators match ignoring case, and the first
				// match wins.
				if (HarnessDefinitionsUtils.IsHarnessEntryNest(item) && HarnessDefinitionsUtils.GetNestedHarnessEntryName(item).Equals(harnessEntryName, StringComparison.OrdinalIgnoreCase))
				{
					return HarnessDefinitionsUtils.GetNestedHarnessTypeName(item);
				}
			}
			return null;
		}

		/// <summary>
		/// These empty overrides make ports and sheet symbols do nothing in this check.
		/// </summary>
		public override void Visit(Port port)
		{
		}

		public override void Visit(SheetSymbol sheetSymbol)
		{
		}
	}
}
