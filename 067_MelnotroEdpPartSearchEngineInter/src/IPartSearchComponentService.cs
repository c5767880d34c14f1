/*
 * Gets a component's details, models and placement info and checks vault availability;
 * GetPlacementInfoAsync takes the richer PlacementDescriptor carrying symbol, footprint and
 * revision choices.
 */
using System.Threading.Tasks;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.ComponentPlacement;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces
{
    /// <summary>
    /// IPartSearchComponentService is used for getting and converting result from server component service
    /// </summary>
    public interface IPartSearchComponentService
    {
        bool IsVaultAvailable(string vaultGuid);

        Task<ComponentDetails> GetDetailsAsync(ComponentDescriptor component);

        Task<ComponentModels> GetModelsAsync(ComponentDescriptor component);

        Task<ServerPlacementInfo> GetPlacementInfoAsync(PlacementDescriptor component);

        /// <summary>
        /// Returns a Task despite lacking the Async suffix.
        /// </summary>
        Task<IRevisionInfo> GetItemRevisionInfo(string componentGuid, string vaultGuid);
    }
}
