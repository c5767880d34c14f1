namespace SIAnalyzer.Contracts.DataModel.Enums;

/// <summary>
/// The report element an image belongs to.
/// </summary>
public enum ImageSourceType
{
    Root,
    LayerStack,
    SuperNetClass,
    NetClass,
    Net,
}
