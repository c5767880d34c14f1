/*
 * Bundles a request runner, two component placers and an AFS component service into one object, so
 * they can be handed on as a single dependency. The constructor stores each argument unchanged
 * behind a read-only property.
 */
using Melnotro.Edp.ComponentSearch.Interfaces.Generics;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Utils;
using Melnotro.Edp.Search.Common.AFS;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.SupplyChain.Contracts.Parameters;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services;

internal class ServerRelatedDetails
{
    public ServerRelatedDetails(RequestRunner requestRunner, IComponentPlacer<ServerPlacementInfo> placer, IComponentPlacer<ServerModelPlacementInfo> modelPlacer, IAfsComponentService componentService)
    {
        RequestRunner = requestRunner;
        Placer = placer;
        ModelPlacer = modelPlacer;
        ComponentService = componentService;
    }

    public IAfsComponentService ComponentService { get; }

    public RequestRunner RequestRunner { get; }

    /// <summary>
    /// Placer works on ServerPlacementInfo, while ModelPlacer below works on
    /// ServerModelPlacementInfo.
    /// </summary>
    public IComponentPlacer<ServerPlacementInfo> Placer { get; }

    public IComponentPlacer<ServerModelPlacementInfo> ModelPlacer { get; }
}
