using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;

namespace Melnotro.Edp.Search.Common.Interfaces.Dto.Component;

/// <summary>
/// Every model a component carries: its symbols, footprints, simulation models, harness layouts
/// and the other models (3D, signal integrity ...) listed by name and kind.
/// </summary>
public class ComponentModels
{
    public List<SchPreview> Symbols { get; set; }

    public List<PcbPreview> Footprints { get; set; }

    public List<SimPreview> Simulations { get; set; }

    public List<Preview> HarnessLayouts { get; set; }

    public List<OtherModel> Other { get; set; }
}
