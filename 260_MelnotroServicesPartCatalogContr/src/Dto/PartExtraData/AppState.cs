/*
 * App states for the trial and commercial tiers, each with can-be-activated, sync-in-progress,
 * active and expired members; Disabled is zero, so an unset value reads as Disabled.
 */
using Melnotro.Domain.HealthChecks.Contracts.Converters;
using Newtonsoft.Json;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    [JsonConverter(typeof(TolerantEnumConverter))]
    public enum AppState
    {
        Disabled = 0,

        TrialCanBeActivated = 1,

        TrialSyncInProgress = 2,

        TrialIsActive = 3,

        TrialExpired = 4,

        CommercialSyncInProgress = 5,

        CommercialCanBeActivated = 6,

        CommercialIsActive = 7,

        CommercialExpired = 8
    }
}
