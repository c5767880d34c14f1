namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// The 2x2 RLGC matrices of a coupled section (entries 0, 1, 2: self, mutual, self) and their frequency model.
/// </summary>
public interface IRlgc2
{
    double C0 { get; }
    double C1 { get; }
    double C2 { get; }
    double FH { get; }
    double FL { get; }
    double G0 { get; }
    double G1 { get; }
    double G2 { get; }
    double L0 { get; }
    double L1 { get; }
    double L2 { get; }
    double R0 { get; }
    double R1 { get; }
    double R2 { get; }
    double TaylorF0 { get; }
    double DCdIm0 { get; }
    double DCdIm1 { get; }
    double DCdIm2 { get; }
    double DCdRe0 { get; }
    double DCdRe1 { get; }
    double DCdRe2 { get; }
    double DGdIm0 { get; }
    double DGdIm1 { get; }
    double DGdIm2 { get; }
    double DGdRe0 { get; }
    double DGdRe1 { get; }
    double DGdRe2 { get; }
}
