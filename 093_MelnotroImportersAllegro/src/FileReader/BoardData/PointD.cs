/*
 * Mutable double-precision point; as a struct it is copied on assignment.
 */
using System.Diagnostics;

namespace Melnotro.Importers.Allegro.FileReader.BoardData;

[DebuggerDisplay("{X.ToString(\"G\")}:{Y.ToString(\"G\")}")]
public struct PointD
{
    public double X;

    public double Y;

    public PointD(double x, double y)
    {
        X = x;
        Y = y;
    }
}
