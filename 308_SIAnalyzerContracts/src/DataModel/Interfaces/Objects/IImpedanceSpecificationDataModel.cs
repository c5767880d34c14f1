namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// An impedance specification: the target Z0, its tolerances (fractions of the target) and the
/// boundaries they give.
/// </summary>
public interface IImpedanceSpecificationDataModel
{
    double Z0Target { get; }

    double LowerTolerance { get; }

    double UpperTolerance { get; }

    double LowerBoundary { get; }

    double UpperBoundary { get; }

    IImpedanceSpecificationDataModel Clone();
}
