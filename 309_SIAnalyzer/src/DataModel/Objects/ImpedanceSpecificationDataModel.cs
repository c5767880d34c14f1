/*
 * Holds a target impedance with relative tolerances and the absolute boundaries derived from them.
 * Either form can build it, and only target and tolerances are serialized.
 */
using System;

using Newtonsoft.Json;

using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.DataModel.Objects;

internal class ImpedanceSpecificationDataModel : IImpedanceSpecificationDataModel
{
    [JsonConstructor]
    public ImpedanceSpecificationDataModel(double z0Target, double lowerTolerance, double upperTolerance)
    {
        Z0Target = z0Target;
        LowerTolerance = lowerTolerance;
        UpperTolerance = upperTolerance;
        // Tolerances are fractions of the target: 50 with 0.1 and 0.2 gives 45 and 60.
        LowerBoundary = Z0Target - LowerTolerance * Z0Target;
        UpperBoundary = Z0Target + UpperTolerance * Z0Target;
    }

    public ImpedanceSpecificationDataModel(double lowerBoundary, double upperBoundary)
    {
        LowerBoundary = lowerBoundary;
        UpperBoundary = upperBoundary;
        // Built from boundaries, tolerances become symmetric: 45 and 55 give target 50 and 0.1
        // each; boundaries summing to zero give target 0 and an infinite or NaN tolerance.
        Z0Target = (lowerBoundary + upperBoundary) / 2;
        LowerTolerance = Math.Abs((LowerBoundary - Z0Target) / Z0Target);
        UpperTolerance = LowerTolerance;
    }

    public double Z0Target { get; }

    public double LowerTolerance { get; }

    public double UpperTolerance { get; }

    [JsonIgnore]
    public double LowerBoundary { get; }

    [JsonIgnore]
    public double UpperBoundary { get; }

    public IImpedanceSpecificationDataModel Clone()
    {
        return new ImpedanceSpecificationDataModel(Z0Target, LowerTolerance, UpperTolerance);
    }
}
