/*
 * Finds repeated sheet symbols that give the same channel index twice under one designator, in
 * hierarchical modes only. It picks schematic entries that are instanced by more than one distinct
 * repeat sheet symbol. For each such entry it loads the parent symbols, in the order they were
 * first seen, and parses each designator into a RepeatsNames. Symbols whose designators match
 * case-insensitively are grouped, and each repeat index is mapped to the list positions that
 * produce it. An index produced more than once yields one violation naming the shared indexes and
 * the symbols involved. An instance-wide list of sorted symbol-id sets makes sure the same set of
 * symbols is reported only once, even when several child schematics lead to it.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.ObjectPooling;
using System.Linq;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Utils;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Components;
using Melnotro.Sch.Base.Collections;

namespace Melnotro.Sch.Validation.Checks.Components
{
	public class SheetSymbolsWithDuplicatedIndexesCheck : SchematicViolationCheck
	{
		public SheetSymbolsWithDuplicatedIndexesCheck() : base(new RT_Workspace.TErrorKind[] { RT_Workspace.TErrorKind.eErrorKind_SheetSymbolsHaveWithDuplicatedIndexes })
		{
		}

		public override void Visit(CompiledData compiledData)
		{
			// Outside the hierarchical scope modes there are no repeat channels to compare, so
			// nothing is checked.
			if (!ProjectUtils.IsOneOfHierarchicalScopes(compiledData.HierarchyMode))
			{
				return;
			}

			foreach (SchematicEntry schematicEntry in compiledData.ProjectStructure.SchematicEntries.Values.Where(schEntry
				=> IsChildOfMoreThanOneRepeatSheetSymbol(schEntry)))
			{
				IReadOnlyList<SheetSymbol> parentRepeatSheetSymbols = GetParentRepeatSheetSymbols(schematicEntry, compiledData.Project.Schematics);
				IReadOnlyList<RepeatsNames> repeatsNamesFromRepeatSheetSymbols = GetRepeatsNamesFromRepeatSheetSymbols(parentRepeatSheetSymbols);
				// Records designators already grouped for this entry, so each designator group is
				// examined once. Later symbols with a seen designator were already added as
				// partners.
				var checkedDesignators = new List<string>();
				// The last item is never the start of a group. It is only reached as a partner of
				// an earlier item in the inner loop.
				for (int i = 0; i < repeatsNamesFromRepeatSheetSymbols.Count - 1; i++)
				{
					string designator = repeatsNamesFromRepeatSheetSymbols[i].Designator;
					if (checkedDesignators.Contains(designator, StringComparer.OrdinalIgnoreCase))
					{
						continue;
					}
					checkedDesignators.Add(designator);

					// Maps each repeat index to the positions in the list that yield it. Those
					// positions also index parentRepeatSheetSymbols, because both lists are built
					// in the same order.
					var indexToOccurrencesMap = new MultiMapFast<int, int>();
					foreach (int repeatIndex in repeatsNamesFromRepeatSheetSymbols[i].GetValues())
					{
						indexToOccurrencesMap.Add(repeatIndex, i);
					}
					// Only later positions are added as partners. Earlier ones with the same
					// designator would already have started this group.
					for (int j = i + 1; j < repeatsNamesFromRepeatSheetSymbols.Count; j++)
					{
						if (designator.Equals(repeatsNamesFromRepeatSheetSymbols[j].Designator, StringComparison.OrdinalIgnoreCase))
						{
							foreach (int repeatIndex in repeatsNamesFromRepeatSheetSymbols[j].GetValues())
							{
								indexToOccurrencesMap.Add(repeatIndex, j);
							}
						}
					}

					// Example: position 0 yields indexes 1 to 4 and position 1 yields 3 to 6 under
					// the same designator. The map gets 3→{0,1} and 4→{0,1}, so indexes 3 and 4
					// are duplicated and both symbols are reported.
					CheckForDuplicatedIndexes(designator, indexToOccurrencesMap, parentRepeatSheetSymbols, compiledData.Project);
				}
			}
		}

		private static bool IsChildOfMoreThanOneRepeatSheetSymbol(SchematicEntry schematicEntry)
		{
			// Holds the id of the first repeat parent seen. The method returns true at the first
			// different id. Several instances from one symbol, or from none, give false.
			Layer2Id? currentRepeatSheetSymbolId = default;
			foreach (SchematicEntryInfo schInfo in schematicEntry.GetParentSchematicsInfos().Where(schInfo => schInfo.ComesFromRepeatSheetSymbol))
			{
				if (!currentRepeatSheetSymbolId.HasValue)
				{
					currentRepeatSheetSymbolId = schInfo.ParentSheetSymbolId;
				}
				else if (currentRepeatSheetSymbolId.Value != schInfo.ParentSheetSymbolId)
				{
					return true;
				}
			}
			return false;
		}

		private static IReadOnlyList<SheetSymbol> GetParentRepeatSheetSymbols(SchematicEntry schematicEntry,
			ISchematicsCollection schematics)
		{
			var sheetSymbols = new List<SheetSymbol>();
			var addedSheetSymbolIds = new List<Layer2Id>();
			foreach (SchematicEntryInfo schInfo in schematicEntry.GetParentSchematicsInfos().Where(schInfo => schInfo.ComesFromRepeatSheetSymbol))
			{
				Layer2Id sheetSymbolId = schInfo.ParentSheetSymbolId;
				// Duplicate parent ids are dropped and first-seen order is kept. This order is
				// what the position indexes in the occurrence map refer to.
				if (!addedSheetSymbolIds.Contains(sheetSymbolId))
				{
					SheetSymbol sheetSymbol = schematics.Get(schInfo.ParentSchematicId).GetObject<SheetSymbol>(sheetSymbolId);
					sheetSymbols.Add(sheetSymbol);
					addedSheetSymbolIds.Add(sheetSymbolId);
				}
			}
			return sheetSymbols;
		}

		private static IReadOnlyList<RepeatsNames> GetRepeatsNamesFromRepeatSheetSymbols(IEnumerable<SheetSymbol> repeatSheetSymbols)
		{
			var repeatsForDesignator = new List<RepeatsNames>();
			foreach (SheetSymbol repeatSheetSymbol in repeatSheetSymbols)
			{
				// One RepeatsNames is added per symbol in input order, which keeps positions
				// aligned with the symbol list.
				repeatsForDesignator.Add(RepeatsNames.Create(repeatSheetSymbol.GetDesignator()));
			}
			return repeatsForDesignator;
		}

		private void CheckForDuplicatedIndexes(string designator, MultiMapFast<int, int> indexToOccurrencesMap,
			IReadOnlyList<SheetSymbol> repeatSheetSymbols, ProjectData project)
		{
			List<int> duplicatedIndexes = null;
			List<SheetSymbol> problematicRepeatSheetSymbols = null;

			// Both result lists are created only when the first duplicate is found. A null
			// duplicatedIndexes therefore means there is nothing to report.
			void AddDuplicatedIndex(int duplicatedIndex)
			{
				if (duplicatedIndexes == null)
				{
					duplicatedIndexes = new List<int>();
				}
				duplicatedIndexes.Add(duplicatedIndex);
			}

			void AddProblematicRepeatSheetSymbolIfNotExists(SheetSymbol problematicRepeatSheetSymbol)
			{
				if (problematicRepeatSheetSymbols == null)
				{
					problematicRepeatSheetSymbols = new List<SheetSymbol>();
				}
				if (!problematicRepeatSheetSymbols.Contains(problematicRepeatSheetSymbol))
				{
					problematicRepeatSheetSymbols.Add(problematicRepeatSheetSymbol);
				}
			}

			foreach (int repeatIndex in indexToOccurrencesMap.Keys)
			{
				if (indexToOccurrencesMap.ContainsMultiple(repeatIndex))
				{
					AddDuplicatedIndex(repeatIndex);

					foreach (int containingNameIndex in indexToOccurrencesMap[repeatIndex])
					{
						// Each symbol that yields a duplicated index is added once, even when it
						// shares several duplicated indexes.
						AddProblematicRepeatSheetSymbolIfNotExists(repeatSheetSymbols[containingNameIndex]);
					}
				}
			}

			// A violation is added only when there are duplicates and this exact set of symbols
			// has not been reported before. Checking it marks the set as reported.
			if (duplicatedIndexes != null && !HasViolationBeenAlreadyReported(problematicRepeatSheetSymbols))
			{
				var violation = new SheetSymbolsWithDuplicatedIndexes(RT_Workspace.TErrorKind.eErrorKind_SheetSymbolsHaveWithDuplicatedIndexes,
					designator, problematicRepeatSheetSymbols, duplicatedIndexes);
				// Suppression information is gathered from every symbol in the violation, not just
				// one.
				NoErcsCollectiveInfo noErcsInfo = GetNoErcInfoAll(problematicRepeatSheetSymbols, project);
				AddViolation(violation, noErcsInfo);
			}
		}

		private bool HasViolationBeenAlreadyReported(IEnumerable<SheetSymbol> sheetSymbols)
		{
			var id = new SheetSymbolsIdsGroup(sheetSymbols);
			// The list is created on the first call. That call always records the group and
			// returns false.
			if (reportedSheetSymbolsIdsGroups == null)
			{
				reportedSheetSymbolsIdsGroups = new List<SheetSymbolsIdsGroup>();
			}
			else if (reportedSheetSymbolsIdsGroups.Contains(id))
			{
				return true;
			}

			reportedSheetSymbolsIdsGroups.Add(id);
			return false;
		}

		/// <summary>
		/// Persists across Visit calls for the lifetime of this check instance, which is what lets
		/// it catch repeated reports.
		/// </summary>
		private List<SheetSymbolsIdsGroup> reportedSheetSymbolsIdsGroups;

		private sealed class SheetSymbolsIdsGroup : IEquatable<SheetSymbolsIdsGroup>
		{
			public SheetSymbolsIdsGroup(IEnumerable<SheetSymbol> sheetSymbols)
			{
				// Ids are sorted, so equality ignores order: symbols given as {B, A} and as {A, B}
				// form equal groups.
				sheetSymbolsIdsInOrder = sheetSymbols.Select(sheetSymbol => sheetSymbol.Id).OrderBy(sheetSymbolId => sheetSymbolId)
					.ToList();
			}

			public override bool Equals(object obj)
			{
				return obj is SheetSymbolsIdsGroup other && Equals(other);
			}

			public bool Equals(SheetSymbolsIdsGroup other)
			{
				return other != null && sheetSymbolsIdsInOrder.SequenceEqual(other.sheetSymbolsIdsInOrder);
			}

			public override int GetHashCode()
			{
				// The hash is built over the same sorted sequence that Equals compares, so equal
				// groups always get equal hashes.
				int hash = 19;
				foreach (Layer2Id sheetSymbolId in sheetSymbolsIdsInOrder)
				{
					hash = hash * 31 + sheetSymbolId.GetHashCode();
				}
				return hash;
			}

			private readonly IReadOnlyList<Layer2Id> sheetSymbolsIdsInOrder;
		}
	}
}
