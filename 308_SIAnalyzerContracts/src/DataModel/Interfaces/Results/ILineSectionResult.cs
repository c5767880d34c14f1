namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// The solved per-length parameters (RLGC) of a line section and their frequency model.
/// </summary>
public interface ILineSectionResult
{
    double FH { get; }
    double FL { get; }
    double TaylorF0 { get; }
    double C { get; }
    double C0 { get; }
    double DCdIm { get; }
    double DCdRe { get; }
    double DGdIm { get; }
    double DGdRe { get; }
    double G { get; }
    double L { get; }
    double R { get; }
    ISurface Surface { get; }
}
