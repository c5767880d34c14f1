using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Primitives;

/// <summary>
/// A pad or via template of the board's libraries, with its sizes.
/// </summary>
public interface IPadViaTemplateData
{
    string Id { get; }
    string Name { get; }
    string Description { get; }
    string Source { get; }
    byte Type { get; }
    LengthValue HoleSize { get; }
    LengthValue MinDiameter { get; }
    LengthValue MaxDiameter { get; }
}
