namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// A terminal of a section joined at a node.
/// </summary>
public interface IConnection
{
    int Pos { get; }

    int TermNum { get; }

    ElementType Type { get; }
}
