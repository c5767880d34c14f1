namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;

/// <summary>
/// A primitive the analyzer draws over the board (the repository names it; no file asks a member of it).
/// </summary>
public interface IDrawingPrimitive
{
}
