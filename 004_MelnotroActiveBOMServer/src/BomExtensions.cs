/*
 * Extension helpers for the Active BOM server that read and change catalog items, priority
 * solutions and part choices, and that classify BOM items by where their components come from.
 * Rank and pin state link several helpers: SetPriority unpins other choices at a value,
 * ResetSupplyChain zeroes the rank and unpins everything, and SupplyChainSettingsDefined reads
 * that same state back. The removal helpers either delete a part choice from the catalog item or,
 * for a lone manual choice, clear its supplier fields instead. The device-sheet checks resolve
 * each component's project and documents through the workspace and test them against schematic
 * preferences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Common;
using Melnotro.ActiveBOM.Server.Common;
using Melnotro.ActiveBOM.Server.Solutions;
using Melnotro.ActiveBOM.Server.ViewModels;
using Melnotro.ActiveBOM.Solutions;
using Melnotro.BOM;
using Melnotro.BOM.Contracts;
using Melnotro.BOM.Schema;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Interfaces2.Common.Constants;
using static Melnotro.BOM.Extensions;
using Melnotro.BOM.Catalog;
using static Melnotro.SupplyChain.Views.Extensions;
using IDocument = RT_Workspace.IDocument;
using IProject = RT_Workspace.IProject;

namespace Melnotro.ActiveBOM.Server
{
    public static class BomExtensions
    {
		public const uint MaxMpnCustomRank = 5;
		
        /// <summary>
        /// Unpins any choice in prioritySpace that is already pinned at this value, then assigns
        /// the value; for example, setting 2 while another choice is pinned at 2 leaves that choice
        /// at 2 but unpinned.
        /// </summary>
        public static void SetPriority(this IActiveBomPartChoice partChoice, uint value, IEnumerable<IActiveBomPartChoice> prioritySpace)
        {
            foreach (var pinned in prioritySpace.Where(pch => pch.Pinned && pch.Priority == value))
            {
                pinned.Pinned = false;
            }
            
            partChoice.Priority = value;
        }
        
        public static bool IsIncludedTo(this IBomComponent component, IActiveBomCatalogItem alternativesGroup)
        {
            return alternativesGroup.AlternativeUniqueIds.Contains(component.Parameters["UniqueId"].StrValue);
        }

        /// <summary>
        /// A null alternative id list counts as empty, so a group needs at least one alternative id
        /// or a non-empty group name.
        /// </summary>
        public static bool IsAlternativesGroup(this IActiveBomCatalogItem catalogItem)
            => catalogItem.AlternativeUniqueIds?.Any() == true ||
               !string.IsNullOrEmpty(catalogItem.AlternativeGroupName);

        /// <remarks>More optimal than IActiveBomCatalogItem.SourceUniqueId</remarks>
        private static string OriginUniqueId(this IBomCatalogItem catalogItem)
        {
            if (catalogItem is not IActiveBomCatalogItem activeCatalogItem)
                return catalogItem.UniqueId;

            if (string.IsNullOrEmpty(activeCatalogItem.AlternativeGroupName))
                return catalogItem.UniqueId;
            
            return catalogItem.UniqueId.TrimEnd('\\' + activeCatalogItem.AlternativeGroupName);
        }

        /// <summary>
        /// Two items are related when OriginUniqueId gives the same string for both.
        /// </summary>
        public static bool IsInAlternativesGroupRelationWith(this IBomCatalogItem item,
            IBomCatalogItem otherItem) => item.OriginUniqueId() == otherItem.OriginUniqueId();

        public static bool IsManualSolution(this IActiveBomSolution solution)
        {
            // With no part choices, the result comes from the first part choice with manufacturer
            // data, and false if there is none; otherwise every part choice must be manual.
            if (!solution.PartChoices.Any())
               return solution.FirstPartChoiceWithManufacturerData?.IsManual() == true;
            else
                return solution.PartChoices.All(pch => pch.IsManual());
        }

        public static bool SupplyChainSettingsDefined(this IPrioritySolution solution)
        {
            // Rank 0 is the state that ResetSupplyChain leaves, so settings count as defined only
            // if some part choice is pinned; any other rank is enough on its own.
            if (solution.Solution.Rank == 0)
                return solution.PartChoices.Any(spn => spn.Pinned);

            return true;
		}
		
		public static void ResetSupplyChain(this IPrioritySolution solution)
		{
			// Leaves the solution in the state that SupplyChainSettingsDefined reports as
			// undefined.
			solution.Solution.Rank = 0;
			solution.Solution.NotUsed = false;

            foreach (var partChoice in solution.PartChoices)
                partChoice.Pinned = false;
		}

		/// <summary>
		/// Expands one level only: each item is followed by its direct children, so grandchildren
		/// are not yielded, and evaluation is lazy.
		/// </summary>
		public static IEnumerable<BomItem> Flatten(this IEnumerable<BomItem> items)
        {
            foreach (var item in items)
            {
                yield return item;
                foreach (var child in item.Children)
                    yield return child;
            }
        }

        public static IEnumerable<IPrioritySolution> UsedInBom(this IEnumerable<IPrioritySolution> solutions) =>
            solutions.Where(s => s.UseInBom);

        public static T GetValue<T>(this IBomParameterDictionary parameters, string name, T defaultValue) =>
            parameters.TryGet<T>(name, out var value) ? value : defaultValue;

        public static bool TryGetSolution(this IActiveBomCatalogItem catalogItem, IActiveBomManager manager, 
            int solutionIndex, out IPrioritySolution solution)
        {
            solution = null;

            var solutions = manager.GetPrioritySolutions(catalogItem);
            if (solutions == null) 
                return false;
            // Converts the result to a list only when it is not one already, so indexing does not
            // enumerate it again.
            var solutionsIndex = solutions as IList<IPrioritySolution> ?? solutions.ToList();
            // An index past the last entry, such as 3 with three solutions, returns false and
            // leaves solution null.
            if (solutionIndex > solutionsIndex.Count - 1) 
                return false;
            
            solution = solutionsIndex[solutionIndex];
            
            return true;
        }

        public static bool RemovePartChoice(this IActiveBomCatalogItem catalogItem, IActiveBomPartChoice partChoice)
		{
			if (partChoice.IsManual())
			{
				var solution = catalogItem.Solutions.FirstOrDefault(s => s.PartChoices.Contains(partChoice));
				// A manual choice that IfSingleOnly reports as its solution's only entry is
				// cleared in place and kept, not removed.
				if (solution?.PartChoices.IfSingleOnly() is not null and var auxSpn
					&& auxSpn.Equals(partChoice))
				{
					ClearManualSpn(partChoice);
					
					return true;
				}
			}

			// In every other case, including when no solution contains the choice, it is removed
			// from the catalog item's list.
			return catalogItem.PartChoices.Remove(partChoice);
		}
		
		public static bool RemoveSolution(this IActiveBomCatalogItem catalogItem, IActiveBomSolution solution)
		{
			// Only the first part choice with manufacturer data is removed; if there is none,
			// nothing changes and the method returns false.
			var spnToRemove = solution.FirstPartChoiceWithManufacturerData;

			if (spnToRemove == null) 
				return false;
			
			// The rank is reset before removal, so it stays zero even if Remove then returns
			// false.
			solution.Rank = 0;

			return catalogItem.PartChoices.Remove(spnToRemove);
		}

        /// <summary>
        /// Takes the first solution used in the BOM, then the first of its part choices also used
        /// in the BOM, and returns null if either step finds nothing.
        /// </summary>
        public static IPriorityPartChoice GetPrimarySolution(this IActiveBomCatalogItem catalogItem, 
			IActiveBomManager manager) => manager
            .GetPrioritySolutions(catalogItem)
            .UsedInBom()
            .ToList()
            .FirstOrDefault()?.PartChoices
            .FirstOrDefault(pch => pch.UseInBom);

		private static void ClearManualSpn(this IActiveBomPartChoice partChoice)
		{
			if (!partChoice.IsManual())
				throw new InvalidOperationException();

			partChoice.Supplier = null;
			partChoice.SupplierPartNo = null;
			partChoice.SupplierSource = null;
			partChoice.PartSourceType = PartSourceType.Sourced;
		}

        /// <summary>
        /// A document is read-only when it is a device sheet that is either managed or not editable
        /// under schematic preferences; if there is no schematic server, editing counts as not
        /// allowed.
        /// </summary>
        static bool IsReadOnlyDeviceSheet(IDocument document, IProject project)
        {
            bool IsDeviceSheetDocument() => project.DM_LogicalDocumentsIsDeviceSheet(document);

            bool IsManagedDeviceSheet() => project.DM_IsManagedDocument(document);

			bool IsDeviceSheetEditable() => global::SCH.GlobalVars.SchServer?.GetState_SchPreferences().Get_AllowDeviceSheetEditing() == true;
			
            return IsDeviceSheetDocument() && (IsManagedDeviceSheet() || !IsDeviceSheetEditable());
        }

        /// <summary>
        /// strictMode chooses the test: true asks whether every resolved document is read-only,
        /// false whether any one is. A missing item, component, project or document path gives
        /// false in both modes.
        /// </summary>
        static bool CheckComponentsFromReadOnlyDeviceSheet(BomItem bomItem, bool strictMode)
        {
            if (bomItem == null) return false;
            if (bomItem.Component == null) return false;

            var sourceProjectPath = bomItem.Component.Parameters.Contains("Project")
                ? bomItem.Component.Parameters["Project"]?.StrValue
                : string.Empty;
            if (string.IsNullOrEmpty(sourceProjectPath)) return false;
            var sourceProject = global::EDP.GlobalVars.EDPWorkspace.DM_GetProjectFromPath(sourceProjectPath);
            if (sourceProject == null) return false;

            var sourceDocumentsPaths = bomItem.ComponentsFlatten.Select(c => c.Parameters["Document"]?.StrValue).Where(v => !string.IsNullOrEmpty(v)).Distinct().ToArray();
            if (!sourceDocumentsPaths.Any()) return false;
            
            foreach (var sourceDocumentFullPath in sourceDocumentsPaths)
            {
                // Paths that match no document in the project are skipped, so in strict mode a set
                // where none of the paths resolves still returns true.
                var sourceDocument = sourceProject.DM_GetDocumentFromPath(sourceDocumentFullPath.Trim());
                if (sourceDocument != null)
                {
                    if (IsReadOnlyDeviceSheet(sourceDocument, sourceProject) && !strictMode) return true;
                    if (!IsReadOnlyDeviceSheet(sourceDocument, sourceProject) && strictMode) return false;
                }
            }

            // This point is reached only when no document decided the answer early; for example,
            // two read-only sheets give true in strict mode.
            return strictMode;
        }

        public static bool IsAllComponentsFromReadOnlyDeviceSheet(this BomItem bomItem)
        {
            return CheckComponentsFromReadOnlyDeviceSheet(bomItem, true);
        }
        
        public static bool HasComponentsFromReadOnlyDeviceSheet(this BomItem bomItem)
        {
            return CheckComponentsFromReadOnlyDeviceSheet(bomItem, false);
        }
    }
}
