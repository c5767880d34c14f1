using SIAnalyzer.Contracts.DataModel.Enums;
namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// A board primitive (pad, via, track, arc) of a net.
/// </summary>
public interface INetItemDataModel
{
    string Id { get; }

    string Name { get; }

    string NetId { get; }

    int Index { get; }

    string Description { get; }

    int X { get; }

    int Y { get; }

    NetItemType ItemType { get; }

    ILayerDataModel Layer { get; }
}
