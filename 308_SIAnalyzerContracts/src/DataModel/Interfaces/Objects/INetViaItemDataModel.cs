namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// A via of a net: the via's kind and the upper layer it reaches (the item's layer is the lower).
/// </summary>
public interface INetViaItemDataModel : INetItemDataModel
{
    string ViaTypeString { get; }

    ILayerDataModel LayerHigh { get; }
}
