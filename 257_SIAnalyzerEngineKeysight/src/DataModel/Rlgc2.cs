/*
 * Holds the coefficient set for a coupled-line result. R, L, G and C each come with indices 0, 1
 * and 2. The set also has frequency values FH and FL, a Taylor expansion frequency, and real and
 * imaginary derivative terms for C and G, again with indices 0 to 2. Every value is set once by
 * the constructor and read through IRlgc2.
 */
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;

namespace SIAnalyzer.Engine.Keysight.DataModel;

public class Rlgc2 : IRlgc2
{
    /// <summary>
    /// Newtonsoft.Json matches each parameter to a JSON property by name, ignoring case. With
    /// default settings, a property missing from the JSON arrives as 0 rather than causing an
    /// error.
    /// </summary>
    [JsonConstructor]
    public Rlgc2(double c0, double c1, double c2, double fh, double fl, double g0, double g1, double g2, double l0, double l1, double l2,
    double r0, double r1, double r2, double taylorF0, double dCdIm0, double dCdIm1, double dCdIm2, double dCdRe0, double dCdRe1, double dCdRe2,
    double dGdIm0, double dGdIm1, double dGdIm2, double dGdRe0, double dGdRe1, double dGdRe2)
    {
        C0 = c0;
        C1 = c1;
        C2 = c2;
        FH = fh;
        FL = fl;
        G0 = g0;
        G1 = g1;
        G2 = g2;
        L0 = l0;
        L1 = l1;
        L2 = l2;
        R0 = r0;
        R1 = r1;
        R2 = r2;
        // TaylorF0 sits between the RLGC group and the derivative group in the parameter list; its
        // position does not affect JSON binding, which goes by name.
        TaylorF0 = taylorF0;
        DCdIm0 = dCdIm0;
        DCdIm1 = dCdIm1;
        DCdIm2 = dCdIm2;
        DCdRe0 = dCdRe0;
        DCdRe1 = dCdRe1;
        DCdRe2 = dCdRe2;
        DGdIm0 = dGdIm0;
        DGdIm1 = dGdIm1;
        DGdIm2 = dGdIm2;
        DGdRe0 = dGdRe0;
        DGdRe1 = dGdRe1;
        DGdRe2 = dGdRe2;
    }

    public double C0 { get; }
    public double C1 { get; }
    public double C2 { get; }
    public double FH { get; }
    public double FL { get; }
    public double G0 { get; }
    public double G1 { get; }
    public double G2 { get; }
    public double L0 { get; }
    public double L1 { get; }
    public double L2 { get; }
    public double R0 { get; }
    public double R1 { get; }
    public double R2 { get; }
    public double TaylorF0 { get; }
    public double DCdIm0 { get; }
    public double DCdIm1 { get; }
    public double DCdIm2 { get; }
    public double DCdRe0 { get; }
    public double DCdRe1 { get; }
    public double DCdRe2 { get; }
    public double DGdIm0 { get; }
    public double DGdIm1 { get; }
    public double DGdIm2 { get; }
    public double DGdRe0 { get; }
    public double DGdRe1 { get; }
    public double DGdRe2 { get; }
}
