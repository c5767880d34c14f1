namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// A layer of the board's stack, its thickness in board coordinates.
/// </summary>
public interface ILayerDataModel
{
    uint Id { get; }

    int Number { get; }

    string Name { get; }

    string Material { get; }

    string TypeId { get; }

    int ThicknessInternal { get; }

    int OrderIndexElectrical { get; }

    bool IsElectrical { get; }
}
