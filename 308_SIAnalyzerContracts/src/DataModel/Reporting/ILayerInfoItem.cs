namespace SIAnalyzer.Contracts.DataModel.Reporting;

/// <summary>
/// A layer of the board's stack as the report lists it.
/// </summary>
public interface ILayerInfoItem
{
    string Number { get; }

    string Name { get; }

    string Material { get; }

    string TypeName { get; }

    string Thickness { get; }
}
