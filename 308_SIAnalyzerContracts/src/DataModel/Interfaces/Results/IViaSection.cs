using System.Collections.Generic;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// A via of a simulation result, made of sub-sections between layers.
/// </summary>
public interface IViaSection : IResultSection
{
    IReadOnlyList<IViaSubSection> ViaSubSections { get; }

    int Version { get; }

    bool GetIsNegativeLine();

    bool SetIsNegativeLine(bool value);
}
