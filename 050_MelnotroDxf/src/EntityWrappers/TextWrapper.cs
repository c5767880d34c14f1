/*
 * Wraps a Teigha DBText as IAcadText, passing through its height, rotation, text string, and the X
 * and Y of its Position as the insertion point.
 */
using RT_ExpImpDxf;
using Teigha.DatabaseServices;

namespace Melnotro.Dxf.EntityWrappers;

public class TextWrapper : BaseEntityWrapper, IAcadText
{
    private DBText original;

    public TextWrapper(DBText original) : base(original)
    {
        this.original = original;
    }
    
    public double GetHeight()
    {
        return original.Height;
    }

    /// <summary>
    /// The Z of Position is not exposed.
    /// </summary>
    public double GetInsertionPointX()
    {
        return original.Position.X;
    }

    public double GetInsertionPointY()
    {
        return original.Position.Y;
    }

    public double GetRotation()
    {
        return original.Rotation;
    }

    public string GetText()
    {
        return original.TextString;
    }
}
