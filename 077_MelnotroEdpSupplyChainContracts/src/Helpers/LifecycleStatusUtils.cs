/*
 * Maps manufacturer lifecycle statuses and lifecycle risk levels to display text through two fixed
 * lookup tables, exposed as extension methods on each enum. Both lookups fall back to their
 * table's Unknown entry when a value has no entry. Callers therefore get a string for any input,
 * as long as the Unknown entries stay in the tables. The short form reuses the full lookup for
 * every status except NRND.
 */
using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Exceptions;

namespace Melnotro.Edp.SupplyChain.Contracts.Helpers;

public static class LifecycleStatusUtils
{
    private static readonly Dictionary<ManufacturerLifecycleStatusId, string> LifecycleStatusDisplayName =
        new Dictionary<ManufacturerLifecycleStatusId, string>
        {
            [ManufacturerLifecycleStatusId.Unknown] = "Unknown",
            [ManufacturerLifecycleStatusId.New] = "New Product",
            [ManufacturerLifecycleStatusId.Production] = "Volume Production",
            [ManufacturerLifecycleStatusId.NRND] = "Not Recommended for New Design",
            [ManufacturerLifecycleStatusId.EOL] = "End of Life",
            [ManufacturerLifecycleStatusId.Obsolete] = "Obsolete",
        };

    private static readonly Dictionary<Dto.ExtraData.LifecycleRiskLevel, string> LifecycleRiskLevelDisplayName =
        new Dictionary<Dto.ExtraData.LifecycleRiskLevel, string>
        {
            [Dto.ExtraData.LifecycleRiskLevel.Unknown] = "Unknown",
            [Dto.ExtraData.LifecycleRiskLevel.NoRisk] = "No Risk",
            [Dto.ExtraData.LifecycleRiskLevel.Medium] = "Medium Risk",
            [Dto.ExtraData.LifecycleRiskLevel.High] = "High Risk",
        };

    /// <summary>
    /// TryGetValue stops a value outside the table, such as an integer cast to the enum, from
    /// throwing; that value shows as "Unknown" instead.
    /// </summary>
    public static string GetDisplayName(this ManufacturerLifecycleStatusId lifecycleStatusId)
    {
        return LifecycleStatusDisplayName.TryGetValue(lifecycleStatusId, out var result)
            ? result
            : LifecycleStatusDisplayName[ManufacturerLifecycleStatusId.Unknown];
    }

    /// <summary>
    /// Only NRND is shortened, to "NRFND"; EOL, for example, still returns "End of Life".
    /// </summary>
    public static string GetShortDisplayName(this ManufacturerLifecycleStatusId lifecycleStatusID)
    {
        return lifecycleStatusID == ManufacturerLifecycleStatusId.NRND
                ? "NRFND"
                : lifecycleStatusID.GetDisplayName();
    }

    /// <summary>
    /// Same fallback rule as the status overload: a risk level missing from the table is shown as
    /// "Unknown".
    /// </summary>
    public static string GetDisplayName(this Dto.ExtraData.LifecycleRiskLevel lifecycleRiskLevel)
    {
        return LifecycleRiskLevelDisplayName.TryGetValue(lifecycleRiskLevel, out var result)
            ? result
            : LifecycleRiskLevelDisplayName[Dto.ExtraData.LifecycleRiskLevel.Unknown];
    }
}
