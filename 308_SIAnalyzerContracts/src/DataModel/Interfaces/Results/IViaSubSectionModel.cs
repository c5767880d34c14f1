namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// The geometry of a via sub-section.
/// </summary>
public interface IViaSubSectionModel
{
    double Conductivity { get; }

    IPoint Point { get; }

    double Radius { get; }

    string SubSectionBottomLayer { get; }

    string SubSectionTopLayer { get; }
}
