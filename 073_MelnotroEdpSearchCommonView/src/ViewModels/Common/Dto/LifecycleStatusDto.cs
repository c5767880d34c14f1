using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Common.Dto;

/// <summary>
/// A part's lifecycle status and the lifecycle entries its providers give.
/// </summary>
public class LifecycleStatusDto
{
    public ManufacturerLifecycleStatusId Id { get; set; }

    public IEnumerable<PartLifecycle> Lifecycles { get; set; }
}
