/*
 * Wraps a Teigha Trace as IAcadTrace, exposing its corner points by index and reporting three or
 * four of them.
 */
using Melnotro.Dxf.Tools;
using RT_ExpImpDxf;
using Teigha.DatabaseServices;

namespace Melnotro.Dxf.EntityWrappers;

public class TraceWrapper : BaseEntityWrapper, IAcadTrace
{
    private readonly Trace original;

    public TraceWrapper(Trace original) : base(original)
    {
        this.original = original;
    }

    /// <summary>
    /// When the third and fourth points are equal the trace is a triangle, so 3 is reported;
    /// otherwise 4.
    /// </summary>
    public int GetCoordCount()
    {
        if (original.GetPointAt(2) == original.GetPointAt(3))
        {
            return 3;
        }
        return 4;
    }

    public double GetCoordX(short argIndex)
    {
        return original.GetPointAt(argIndex).X;
    }

    public double GetCoordY(short argIndex)
    {
        return original.GetPointAt(argIndex).Y;
    }
}
