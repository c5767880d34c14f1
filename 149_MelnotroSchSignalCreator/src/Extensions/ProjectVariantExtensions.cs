using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;
using System;
using System.Linq;

namespace Melnotro.Sch.SignalCreator.Extensions
{
	public static class ProjectVariantExtensions
	{
		/// <summary>
		/// Try to get variation for the <paramref name="partInfo"/> from this
		/// <paramref name="projectVariant"/> depends on <paramref name="compilationType"/>.
		/// </summary>
		/// <param name="projectVariant">The current project variant.</param>
		/// <param name="partInfo">The corresponding <see cref="IPartInfo"/> for a variation.</param>
		/// <param name="compilationType">The <see cref="CompilationType"/> option.</param>
		/// <param name="variation">The returned variation for this <paramref name="partInfo"/>.</param>
		/// <returns>Returns true if <paramref name="projectVariant"/> has variation for the <paramref name="partInfo"/>.</returns>
		public static bool TryGetVariation(this ProjectVariant projectVariant, IPartInfo partInfo, CompilationType compilationType,
			out Variation variation)
		{
			variation = null;
			var uniqueId = partInfo.UniqueId;
			// When no variation exists for this logical unique id, the method returns false
			// without looking further.
			if (projectVariant.GetVariationsCountByLogicalUniqueId(uniqueId) != 0)
			{
				if (compilationType == CompilationType.eLogical)
				{
					// In logical compilation the first variation is taken, whatever its path or
					// designator.
					variation = projectVariant.GetVariationsByLogicalUniqueId(uniqueId).First();
				}
				else
				{
					var hierarchyPathUniqueIdPath = partInfo.HierarchyPath.GetUniqueIdsPathString(uniqueId);
					// unique id path might not match, so also match by physical designator
					string physicalDesignator = null;
					foreach (var v in projectVariant.GetVariationsByLogicalUniqueId(uniqueId))
					{
						// Match by Unique ID Path due to same components in the same file cases.
						if (v.UniqueId.Equals(hierarchyPathUniqueIdPath, StringComparison.OrdinalIgnoreCase))
						{
							variation = v;
							break;
						}
						// The physical designator is read lazily and only once. Only the first
						// designator match is kept, and it can still be replaced later by a path
						// match.
						if (variation is null && v.Designator.Equals(physicalDesignator
								??= partInfo.FullDesignatorInfo.ComponentPhysicalDesignator,
							StringComparison.OrdinalIgnoreCase))
						{
							variation = v;
						}
					}
				}
			}

			return variation is not null;
		}
	}
}
