/*
 * Holds the R, L, G and C results for a line section. It also holds the FH and FL frequency
 * values, a Taylor expansion frequency, real and imaginary derivative terms for C and G, and an
 * ISurface. All are set once from JSON.
 */
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;

namespace SIAnalyzer.Engine.Keysight.DataModel;

public class LineSectionResult : ILineSectionResult
{
    [JsonConstructor]
    public LineSectionResult(double fh, double fl, double taylorF0, double c, double c0, double dCdIm, double dCdRe,
    double dGdIm, double dGdRe, double g, double l, double r, Surface surface)
    {
        // The JSON names fh and fl reach the upper-case FH and FL properties only through these
        // constructor parameters.
        FH = fh;
        FL = fl;
        TaylorF0 = taylorF0;
        C = c;
        C0 = c0;
        DCdIm = dCdIm;
        DCdRe = dCdRe;
        DGdIm = dGdIm;
        DGdRe = dGdRe;
        G = g;
        L = l;
        R = r;
        Surface = surface;
    }

    public double FH { get; }
    public double FL { get; }
    public double TaylorF0 { get; }
    public double C { get; }
    public double C0 { get; }
    public double DCdIm { get; }
    public double DCdRe { get; }
    public double DGdIm { get; }
    public double DGdRe { get; }
    public double G { get; }
    public double L { get; }
    public double R { get; }
    public ISurface Surface { get; }
}
