using System.Collections.Generic;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// The part of a via between two layers.
/// </summary>
public interface IViaSubSection
{
    IViaSubSectionModel ViaSubSectionModel { get; }

    IViaSubSectionResult ViaSectionResult { get; }

    double GetLength(IReadOnlyList<ILayerDataModel> layersInfo);

    int GetNumber();

    IViaSection GetParent();
}
