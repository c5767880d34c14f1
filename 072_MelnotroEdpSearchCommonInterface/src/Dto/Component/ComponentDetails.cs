using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;

namespace Melnotro.Edp.Search.Common.Interfaces.Dto.Component;

/// <summary>
/// What a search shows of one component: its symbols, footprints and simulation models and, for a
/// managed component, its revision.
/// </summary>
public class ComponentDetails
{
    public List<SchPreview> Symbols { get; set; }

    public List<PcbPreview> Footprints { get; set; }

    public List<SimPreview> Simulations { get; set; }

    public RevisionInfoDto RevisionInfo { get; set; }
}
