namespace SIAnalyzer.Contracts.DataModel.Enums;

/// <summary>
/// The kind of a report image.
/// </summary>
public enum ImageType
{
    LayersStack,
    InsertionLoss,
    ReturnLoss,
    Tdr,
    InsertionLossChart,
    ReturnLossChart,
}
