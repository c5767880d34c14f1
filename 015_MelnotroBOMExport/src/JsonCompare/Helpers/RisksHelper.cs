/*
 * Maps a part lifecycle status to the RiskValue shown for it, made of a display label and a level.
 * Production and Mature rate Good, NotRecommendedForNewDesigns rates Warning, EndOfLife and
 * Discontinued rate Error, and Unknown rates Info. Both switches throw ArgumentOutOfRangeException
 * for any other value, so a new status must be added to each of them.
 */
using Melnotro.BOM.Export.Contracts.JsonCompare;
using Melnotro.BOM.Export.JsonCompare.Models;
using Melnotro.SystemBOM;

namespace Melnotro.BOM.Export.JsonCompare.Helpers;

public static class RisksHelper
{
	public static RiskValue LifecycleStatusToRisk(LifecycleStatusId lifecycleStatusId)
		=> new () { Text = LifecycleStatusToText(lifecycleStatusId), Level = LifecycleStatusToRiskLevel(lifecycleStatusId) };

	private static RiskLevel LifecycleStatusToRiskLevel(LifecycleStatusId lifecycleStatusId)
		=> lifecycleStatusId switch
		{
			LifecycleStatusId.Unknown => RiskLevel.Info,
			LifecycleStatusId.Production => RiskLevel.Good,
			LifecycleStatusId.Mature => RiskLevel.Good,
			LifecycleStatusId.NotRecommendedForNewDesigns => RiskLevel.Warning,
			LifecycleStatusId.EndOfLife => RiskLevel.Error,
			LifecycleStatusId.Discontinued => RiskLevel.Error,
			_ => throw new ArgumentOutOfRangeException(nameof(lifecycleStatusId), lifecycleStatusId, null),
		};

	/// <summary>
	/// The labels differ from the enum names: Production reads "New Product", Mature reads "Volume
	/// Production" and Discontinued reads "Obsolete".
	/// </summary>
	private static string LifecycleStatusToText(LifecycleStatusId lifecycleStatusId)
		=> lifecycleStatusId switch
		{
			LifecycleStatusId.Unknown => "Unknown",
			LifecycleStatusId.Production => "New Product",
			LifecycleStatusId.Mature => "Volume Production",
			LifecycleStatusId.NotRecommendedForNewDesigns => "Not Recommended for New Design",
			LifecycleStatusId.EndOfLife => "End of Life",
			LifecycleStatusId.Discontinued => "Obsolete",
			_ => throw new ArgumentOutOfRangeException(nameof(lifecycleStatusId), lifecycleStatusId, null),
		};
}
