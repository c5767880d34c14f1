using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Solutions;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Schema;
using Melnotro.BOM.Validation;

namespace Melnotro.ActiveBOM.Validation
{
    public static class ValidationExtensions
    {
        public const string NoSolutionInfoComment = "Solution is not recognized";

        /// <summary>
        /// How many manufacturers the solution stands for (its manufacturer and its aliases).
        /// </summary>
        public static int AlternativeCount(IActiveBomSolution solution)
        {
            return solution.ManufacturerNames.Count;
        }

        /// <summary>
        /// Determines whether the component contains Vault revision data.
        /// </summary>
        /// <param name="component">The BOM component.</param>
        public static bool HasRevisionData(this IBomComponent component)
        {
            // Yields false when the supply info is not vault supply info, which turns the checks
            // below into null.
            return (component.CatalogItem.SupplyInfo as IBomVaultSupplyInfo)?.HasRevisionData ?? false;
        }

        /// <summary>
        /// Determines whether the specified BOM component has an applicable life cycle state.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns>Returns <c>true</c> if the component has an applicable life cycle state; otherwise, <c>false</c>. Returns <c>null</c> if the component has no revision data.</returns>
        public static bool? IsRevisionApplicable(this IBomComponent component)
        {
            if (!component.HasRevisionData())
            {
                // Null means no revision data, as distinct from false meaning a known negative
                // answer.
                return null;
            }
            return component.CatalogItem.SupplyInfo.AsVaultSupplyInfo().IsApplicableLifeCycleState;
        }

        /// <summary>
        /// Determines whether the revision for the specified BOM component is up-to-date.
        /// </summary>
        /// <param name="component">The BOM component.</param>
        /// <returns>Returns <c>true</c> if the revision for the specified BOM component is up-to-date; otherwise, <c>false</c>.</returns>
        public static bool? IsRevisionUpToDate(this IBomComponent component)
        {
            if (!component.HasRevisionData())
            {
                return null;
            }
            return component.CatalogItem.SupplyInfo.AsVaultSupplyInfo().IsRevisionUpToDate;
        }

        /// <summary>
        /// Determines whether [is deleted] [the specified BOM component].
        /// </summary>
        /// <param name="component">The BOM component.</param>
        /// <returns>Returns <c>true</c> if the component is deleted; otherwise, <c>false</c>.</returns>
        public static bool? IsDeleted(this IBomComponent component)
        {
            if (!component.HasRevisionData())
            {
                return null;
            }
            // A revision that is not active is reported as deleted.
            return !component.CatalogItem.SupplyInfo.AsVaultSupplyInfo().IsActive;
        }

        public static IEnumerable<IPriorityPartChoice> Non(this IEnumerable<IPriorityPartChoice> partChoices, BomPartChoiceRiskLevel riskLevel)
        {
            return partChoices.Where(ch => ch.RiskLevel != riskLevel);
        }

        public static long GetNonRiskyStock(this IPrioritySolution solution)
        {
            // Part choices marked Risky are left out of the stock total; all other risk levels add
            // their quantity.
            return solution.PartChoices.Non(BomPartChoiceRiskLevel.Risky).Sum(partChoice => partChoice.AvailableQuantity);
        }

        public static bool CheckHasNoSolutionsIssue(this IPrioritySolution solution, out string comment)
        {
            // A solution with no part choices at all counts as unrecognized.
            if (!solution.PartChoices.Any())
            {
                comment = NoSolutionInfoComment;
                return true;
            }

            comment = null;
            return false;
        }

        public static BomLifecycleStatusId BestLifecycleStatus(this IEnumerable<IPrioritySolution> solutions, out string text)
        {
            // Avoids enumerating the source twice when it is already a list.
            var solutionList = solutions as IList<IPrioritySolution> ?? solutions.ToList();
            if (solutionList.Count == 0)
            {
                text = "Unknown";
                return BomLifecycleStatusId.Unknown;
            }

            // The lowest status id counts as best; for ties MinBy keeps the first solution.
            return solutionList
                .MinBy(s => s.Solution.LifecycleStatusId)
                .GetLifecycleStatus(out text);
        }

        public static bool IsIn(this BomLifecycleStatusId status, params BomLifecycleStatusId[] statuses)
        {
            return statuses.Contains(status);
        }

        /// <summary>
        /// Check if USER rank is defined
        /// </summary>
        public static bool UserRankIsDefined(this IActiveBomSolution solution)
        {
            // A rank of zero means no user rank.
            return solution.Rank != 0;
        }

        /// <summary>
        /// Check if VAULT rank is defined
        /// </summary>
        public static bool VaultRankIsDefined(this IActiveBomSolution solution)
        {
            // Null and zero both mean no vault rank.
            return solution.VaultRank.HasValue && solution.VaultRank != 0; 
        }

        public static bool IsPriceValid(this double priceValue)
        {
            // Rejects NaN, infinities, zero, negatives and values not above 1e-16, so a tiny
            // rounding remainder is not treated as a price.
            return !double.IsNaN(priceValue) && !double.IsInfinity(priceValue) && priceValue > 1e-16;
        }

        public static BomLifecycleStatusId GetLifecycleStatus(this IPrioritySolution solution, out string text)
        {
            text = solution.Solution.LifecycleStatus;
            return solution.Solution.LifecycleStatusId;
        }

        public static IssueLevel SummaryLevel(this IEnumerable<IssueLevel> levels)
        {
            IssueLevel? result = null;

            foreach (var level in levels)
            {
                // Keeps the highest level by numeric value, so Warning and a higher level give the
                // higher one.
                result = result.HasValue ? (IssueLevel)Math.Max((int)result.Value, (int)level) : level;
            }

            // An empty sequence gives the enum default.
            return result ?? default(IssueLevel);
        }
    }
}
