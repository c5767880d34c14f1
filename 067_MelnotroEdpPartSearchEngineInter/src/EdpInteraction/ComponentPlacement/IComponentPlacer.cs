/*
 * Checks per vault whether placement is possible, places a component from server placement info,
 * or starts a drag whose placement info arrives as a Task still to be awaited.
 */
using System.Threading.Tasks;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.ComponentPlacement;
using Melnotro.Edp.Search.Common.Interfaces;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.ComponentPlacement
{
    public interface IComponentPlacer : IPartSearchService
    {
        bool IsPlacementPossible(string vaultGuid);

        Task PlaceAsync(ServerPlacementInfo info);

        Task StartDragAndDropAsync(Task<ServerPlacementInfo> info, ComponentDragDropRequest request);
    }
}
