using Melnotro.Edp.Interfaces.ComponentService.Data;

namespace Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;

/// <summary>
/// A footprint of a component: whether it is the default one, its place among the component's
/// footprints and its pin map.
/// </summary>
public class PcbPreview : Preview
{
    public bool IsDefault { get; set; }

    public int Index { get; set; }

    public string PinMap { get; set; }

    /// <summary>
    /// The footprint of a component from the design side's component service, under the same lazy
    /// file and pattern.
    /// </summary>
    public static PcbPreview FromEdpData(PreviewModel model)
    {
        return new PcbPreview
        {
            Guid = model.Guid,
            Name = model.Name,
            DisplayName = model.DisplayName,
            Description = model.Description,
            FilePath = model.FilePath,
            Pattern = model.Pattern,
            IsDefault = model.IsDefault
        };
    }
}
