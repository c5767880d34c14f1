namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// A section of a simulation result, indexed within its kind.
/// </summary>
public interface IResultSection
{
    int GetIndex();

    void SetIndex(int i);

    ElementType GetElementType();
}
