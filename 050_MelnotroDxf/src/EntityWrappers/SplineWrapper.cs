/*
 * Wraps a Teigha Spline as IAcadSpline to expose its NURBS data. Control points, weights and
 * rationality are read from the spline on each call, while knots are read once in the constructor
 * and served from that stored collection.
 */
using Melnotro.Dxf.Tools;
using RT_ExpImpDxf;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Melnotro.Dxf.EntityWrappers;

public class SplineWrapper : BaseEntityWrapper, IAcadSpline
{
    private Spline original;
    /// <summary>
    /// Filled in the constructor; GetKnot and GetKnotsCount both use it, so they agree on one knot
    /// list.
    /// </summary>
    private DoubleCollection knots;

    public SplineWrapper(Spline original) : base(original)
    {
        this.original = original;
        knots = original.NurbsData.GetKnots();
    }
    
    public double GetControlPointX(int argIndex)
    {
        return original.GetControlPointAt(argIndex).X;
    }

    public double GetControlPointY(int argIndex)
    {
        return original.GetControlPointAt(argIndex).Y;
    }

    public bool GetIsRational()
    {
        return original.IsRational;
    }

    public double GetKnot(int argIndex)
    {
        return knots[argIndex];
    }

    public int GetKnotsCount()
    {
        return knots.Count;
    }

    public int GetNumberOfControlPoints()
    {
        return original.NumControlPoints;
    }

    public double GetWeight(int argIndex)
    {
        return original.WeightAt(argIndex);
    }
}
