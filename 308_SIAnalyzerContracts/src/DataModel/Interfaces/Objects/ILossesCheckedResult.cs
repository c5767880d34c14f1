using System.Collections.Generic;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// A losses curve checked against its specification: the worst deviation past the limit, or the
/// curve's worst value up to the target frequency.
/// </summary>
public interface ILossesCheckedResult
{
    double Magnitude { get; }

    double Frequency { get; }

    IReadOnlyList<LossesViolation> AllViolations { get; }

    LossesViolation? MostDeviatedLossesViolation { get; }

    ILossesResult LossesResult { get; }

    ILossesSpecificationDataModel Constraint { get; }

    string DisplayName { get; }
}
