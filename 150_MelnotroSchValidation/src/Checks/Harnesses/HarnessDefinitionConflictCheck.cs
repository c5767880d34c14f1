/*
 * Finds harness types whose connectors disagree with the project's definition of that type.
 * Visit(ProjectData) must run first to store the project and its definitions. Each
 * Visit(HarnessConnector) then groups connectors by type, and Finish checks each group against its
 * definition. A group yields at most one violation. That violation lists all connectors of the
 * group and one definition info per distinct harness file path of their schematics.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.DesignExtensions;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model.Harness;
using Melnotro.Sch.Data.Project.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Harnesses;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Harnesses
{
	public class HarnessDefinitionConflictCheck : SchematicViolationCheck
	{
		private ProjectHarnessDefinitionsStatic harnessDefinitions;

		/// <summary>
		/// Keys ignore case, so types "Usb" and "USB" fall into one group. It is filled by Visit
		/// and read only in Finish.
		/// </summary>
		private readonly Dictionary<string, List<HarnessConnector>> harnesses = new Dictionary<string, List<HarnessConnector>>(17, StringComparer.OrdinalIgnoreCase);

		private ProjectData project;

		public HarnessDefinitionConflictCheck()
			: base(TErrorKind.HarnessDefinitionConflict)
		{
		}

		public override void Visit(ProjectData project)
		{
			this.project = project;
			harnessDefinitions = project.HarnessDefinitions;
		}

		public override void Visit(HarnessConnector harnessConnector)
		{
			string harnessType = harnessConnector.GetHarnessType();
			if (!harnesses.TryGetValue(harnessType, out var value))
			{
				harnesses.Add(harnessType, value = new List<HarnessConnector>(10));
			}
			value.Add(harnessConnector);
		}

		public override void Finish()
		{
			// One set is shared by every CheckHarness call and cleared per connector, instead of
			// allocating a set for each connector.
			HashSet<string> bufferDistinctEntries = new HashSet<string>(17, StringComparer.OrdinalIgnoreCase);
			foreach (KeyValuePair<string, List<HarnessConnector>> harness in harnesses)
			{
				CheckHarness(harness.Key, harness.Value, bufferDistinctEntries);
			}
		}

		private void CheckHarness(string harnessType, List<HarnessConnector> harnessConnectors, HashSet<string> bufferDistinctEntries)
		{
			HashSet<string> hashSet = bufferDistinctEntries;
			HarnessConnectorDef orCreateHarnessDefinition = harnessDefinitions.GetOrCreateHarnessDefinition(harnessType);
			foreach (HarnessConnector harnessConnector in harnessConnectors)
			{
				hashSet.Clear();
				foreach (HarnessEntry harnessEntry in harnessConnector.GetHarnessEntries())
				{
					hashSet.Add(harnessEntry.Designator);
				}
				// Designators are counted once each, so entries A, A, B count 2. Against a
				// definition with 3 entries, that connector is reported.
				if (hashSet.Count != orCreateHarnessDefinition.Entries.Count)
				{
					CreateViolation(harnessConnector, harnessConnectors);
					// Leaving here, like the return below, stops checking the group after its
					// first violation, so later connectors in it are not examined.
					break;
				}
				foreach (HarnessEntry harnessEntry2 in harnessConnector.GetHarnessEntries())
				{
					if (!IsEntryPartOfDefinition(orCreateHarnessDefinition.EntriesUnwind, harnessEntry2.Designator))
					{
						CreateViolation(harnessConnector, harnessConnectors);
						return;
					}
				}
			}
		}

		private bool IsEntryPartOfDefinition(IEnumerable<HarnessEntryDef[]> defEntries, string entryToCheck)
		{
			foreach (HarnessEntryDef[] defEntry in defEntries)
			{
				// Only the first element of each unwound definition entry is compared, ignoring
				// case, and empty arrays are skipped.
				if (defEntry.Length != 0 && defEntry[0].Value.Equals(entryToCheck, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		private void CreateViolation(HarnessConnector detectedConnector, List<HarnessConnector> harnessConnectors)
		{
			List<HarnessDefinitionInfo> list = new List<HarnessDefinitionInfo>();
			HashSet<string> hashSet = new HashSet<string>();
			foreach (HarnessConnector harnessConnector in harnessConnectors)
			{
				SchematicData schematic = harnessConnector.GetSchematic(project);
				string path = schematic.GetFilePath().ChangeToHarnessFilePath();
				// Schematics that map to the same harness file path add only one definition info.
				if (hashSet.Add(path))
				{
					HarnessDefinitionInfo item = new HarnessDefinitionInfo(Layer2Id.Create(), path, schematic);
					list.Add(item);
				}
			}
			AddViolation(new HarnessDefinitionConflict(TErrorKind.HarnessDefinitionConflict, detectedConnector, harnessConnectors, list), NoErcsCollectiveInfo.Empty);
		}
	}
}
