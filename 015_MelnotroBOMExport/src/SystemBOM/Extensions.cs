/*
 * Translates BOM-side enum values and lifecycle ids into their SystemBOM counterparts, with one
 * ToSystemBom overload per source type. Lifecycle status uses a lookup table, while the other
 * enums use switch expressions. A value with no counterpart throws rather than falling back to a
 * default.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Validation;

using SystemLifecycle = Melnotro.SystemBOM.Lifecycle;
using SystemIssueLevel = Melnotro.SystemBOM.IssueLevel;
using SystemSortDirection = Melnotro.SystemBOM.SortDirection;
using SystemViewMode = Melnotro.SystemBOM.ViewMode;
using SystemLifecycleStatusId = Melnotro.SystemBOM.LifecycleStatusId;
using SystemBomPartSourceType = Melnotro.SystemBOM.PartSourceType;

namespace Melnotro.BOM.Export.SystemBOM
{
    internal static class Extensions
    {
        /// <summary>
        /// Covers six status ids; any other value makes the indexer in ToSystemBom throw
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<BomLifecycleStatusId, SystemLifecycleStatusId> BomToSystemBomLifecycleMapping = new()
        {
            [BomLifecycleStatusId.Active] = SystemLifecycleStatusId.Active,
            [BomLifecycleStatusId.Obsolete] = SystemLifecycleStatusId.Obsolete,
            [BomLifecycleStatusId.EndOfLife] = SystemLifecycleStatusId.EndOfLife,
            [BomLifecycleStatusId.NotRecommendedForNewDesigns] = SystemLifecycleStatusId.NotRecommendedForNewDesigns,
            [BomLifecycleStatusId.PreRelease] = SystemLifecycleStatusId.PreRelease,
            [BomLifecycleStatusId.Unknown] = SystemLifecycleStatusId.Unknown
        };

        public static SystemLifecycleStatusId ToSystemBom(this BomLifecycleStatusId lifecycleStatusId)
        {
            return BomToSystemBomLifecycleMapping[lifecycleStatusId];
        }

        public static IEnumerable<SystemLifecycle> ToSystemBom(this ILifecycleIds lifecycles)
        {
            // A null lifecycle list yields an empty sequence instead of null; Select is deferred,
            // so each enumeration builds new SystemLifecycle objects from the current ids.
            return lifecycles?.Select(lc => new SystemLifecycle() { ProviderId = lc.ProviderId, LifecycleId = lc.Id })
                   ?? Enumerable.Empty<SystemLifecycle>();
        }

        public static SystemViewMode ToSystemBom(this ActiveBomViewMode viewMode)
        {
            // Only the three listed view modes map; any other value, such as an undefined integer
            // cast to the enum, throws NotSupportedException.
            return viewMode switch
            {
                ActiveBomViewMode.Simple => SystemViewMode.Simple,
                ActiveBomViewMode.Extended => SystemViewMode.Extended,
                ActiveBomViewMode.Parametric => SystemViewMode.Parametric,
                _ => throw new System.NotSupportedException(),
            };
        }

        public static SystemSortDirection ToSystemBom(this System.ComponentModel.ListSortDirection sortDirection)
        {
            // ListSortDirection has only Ascending and Descending, so the throwing arm is reached
            // only by an integer cast outside those two.
            return sortDirection switch
            {
                System.ComponentModel.ListSortDirection.Ascending => SystemSortDirection.Ascending,
                System.ComponentModel.ListSortDirection.Descending => SystemSortDirection.Descending,
                _ => throw new System.NotSupportedException(),
            };
        }

        public static SystemIssueLevel ToSystemBom(this IssueLevel issueLevel)
        {
            // Each of the five issue levels maps to the SystemBOM level of the same name; anything
            // else throws.
            return issueLevel switch
            {
                IssueLevel.None => SystemIssueLevel.None,
                IssueLevel.Hint => SystemIssueLevel.Hint,
                IssueLevel.Warning => SystemIssueLevel.Warning,
                IssueLevel.Error => SystemIssueLevel.Error,
                IssueLevel.Critical => SystemIssueLevel.Critical,
                _ => throw new System.NotSupportedException(),
            };
        }

        public static SystemBomPartSourceType ToSystemBom(this PartSourceType partSourceType)
        {
            // Unknown is mapped explicitly to Unknown, so only values outside the four listed
            // throw.
            return partSourceType switch
            {
                PartSourceType.Catalog => SystemBomPartSourceType.Catalog,
                PartSourceType.File => SystemBomPartSourceType.File,
                PartSourceType.Server => SystemBomPartSourceType.Server,
                PartSourceType.Unknown => SystemBomPartSourceType.Unknown,
                _ => throw new System.NotSupportedException(),
            };
        }
    }
}
