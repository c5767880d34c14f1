using SIAnalyzer.Contracts.DataModel.Enums;
namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// A piece of a net's transmission line, made of one or more net items on one layer.
/// </summary>
public interface ITransmissionLineElement
{
    string NetId { get; }

    bool HasResults { get; }

    string Name { get; }

    string LayerName { get; }

    int LayerIndex { get; }

    NetItemType ItemType { get; }
}

/// <summary>
/// A via's element of a transmission line: the upper layer it reaches and the via's kind.
/// </summary>
public interface ITransmissionLineViaElement : ITransmissionLineElement
{
    int LayerHighIndex { get; }

    string ViaTypeString { get; }
}
