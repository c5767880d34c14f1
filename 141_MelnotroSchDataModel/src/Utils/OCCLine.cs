/*
 * Mutable line segment value with endpoints X1,Y1 and X2,Y2 as doubles.
 */
namespace Melnotro.Sch.DataModel.Utils;

public struct OCCLine
{
    public double X1;
    public double Y1;
    public double X2;
    public double Y2;
}
