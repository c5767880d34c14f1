/*
 * Holds one layer row for a report, with all values except the layer type already formatted as
 * text.
 */
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Reporting;

namespace SIAnalyzer.DataModel.Reporting;

public class LayerInfoItem : ILayerInfoItem
{
    public string Number { get; set; }
    public string Name { get; set; }
    public string Material { get; set; }
    public string TypeName { get; set; }
    public LayerType Type { get; set; }
    public string Thickness { get; set; }
}
