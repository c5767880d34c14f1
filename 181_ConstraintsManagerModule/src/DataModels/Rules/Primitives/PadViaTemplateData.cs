using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Primitives;

/// <summary>
/// A pad or via template of the board's libraries, with its sizes.
/// </summary>
public class PadViaTemplateData : IPadViaTemplateData
{
    public string Id { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string Source { get; set; }
    public byte Type { get; set; }
    public LengthValue HoleSize { get; set; }
    public LengthValue MinDiameter { get; set; }
    public LengthValue MaxDiameter { get; set; }
}
