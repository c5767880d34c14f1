/*
 * Wraps a Teigha Solid as IAcadSolid, reporting four corners and reading each corner's X and Y by
 * index.
 */
using Melnotro.Dxf.Tools;
using RT_ExpImpDxf;
using Teigha.DatabaseServices;

namespace Melnotro.Dxf.EntityWrappers;

public class SolidWrapper : BaseEntityWrapper, IAcadSolid
{
    private readonly Solid original;

    public SolidWrapper(Solid original) : base(original)
    {
        this.original = original;
    }

    public int GetCoordCount()
    {
        // Solid always has 4 points
        return 4;
    }

    /// <summary>
    /// argIndex goes straight to GetPointAt, so valid values are 0 to 3.
    /// </summary>
    public double GetCoordX(short argIndex)
    {
        return original.GetPointAt(argIndex).X;
    }

    public double GetCoordY(short argIndex)
    {
        return original.GetPointAt(argIndex).Y;
    }
}
