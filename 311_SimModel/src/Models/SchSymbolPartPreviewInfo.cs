using Rt_Schematic;

namespace SimModel.Models;

/// <summary>
/// Pairs a schematic component, possibly null, with the part index to preview.
/// </summary>
public class SchSymbolPartPreviewInfo
{
    public ISch_Component? Component { get; set; }

    public int PartIndex { get; set; }
}
