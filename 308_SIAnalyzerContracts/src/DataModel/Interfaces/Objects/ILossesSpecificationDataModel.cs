using System.Collections.Generic;
namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// A losses (insertion or return) specification: its boundaries and the frequency (GHz) up to which
/// the loss is allowed.
/// </summary>
public interface ILossesSpecificationDataModel
{
    bool AllowableLossByLowerBoundary { get; }

    double AllowableLoss { get; }

    double TargetFrequency { get; }

    double TargetFrequencyHz { get; }

    IReadOnlyList<LossesBoundary> Boundaries { get; }

    ILossesSpecificationDataModel Clone();
}
