using Melnotro.Edp.Interfaces.ComponentService.Data;

namespace Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;

/// <summary>
/// A schematic symbol of a component, or a harness connectivity shown as one.
/// </summary>
public class SchPreview : Preview
{
    public bool IsHarnessConnectivity { get; set; }

    /// <summary>
    /// The part of a multi-part symbol, from 1 (also for a symbol of one part).
    /// </summary>
    public int PartNumber { get; set; } = 1;

    /// <summary>
    /// The symbol of a component from the design side's component service, under the same lazy
    /// file and pattern.
    /// </summary>
    public static SchPreview FromEdpData(PreviewModel model)
    {
        return new SchPreview
        {
            Guid = model.Guid,
            Name = model.Name,
            DisplayName = model.DisplayName,
            Description = model.Description,
            FilePath = model.FilePath,
            Pattern = model.Pattern,
            PartNumber = model.PartNumber
        };
    }
}
