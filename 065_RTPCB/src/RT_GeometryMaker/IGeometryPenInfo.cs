/*
 * Describes a pen: an int colour, byte-sized join and dash enums, widths, and dash values read by
 * count and index. Each enum has a static class whose First and Last constants bound its values.
 */
using System.Runtime.InteropServices;

namespace RT_GeometryMaker;

public enum TPenDashStyle: byte
{
    pdsSolid = 0,
    pdsDash = 1,
    pdsDot = 2,
    pdsDashDot = 3,
    pdsDashDotDot = 4,
    pdsCustom = 5
} // TPenDashStyle

public static class TPenDashStyleConsts
{
    public const TPenDashStyle First = TPenDashStyle.pdsSolid;
    /// <summary>
    /// This constant must be moved if a value is appended after pdsCustom, or range checks that use
    /// Last will miss the new value.
    /// </summary>
    public const TPenDashStyle Last = TPenDashStyle.pdsCustom;
} // TPenDashStyleConsts

public enum TPenLineJoin: byte
{
    pljMiter = 0,
    pljBevel = 1,
    pljRound = 2,
    pljMiterOrBevel = 3
} // TPenLineJoin

public static class TPenLineJoinConsts
{
    public const TPenLineJoin First = TPenLineJoin.pljMiter;
    public const TPenLineJoin Last = TPenLineJoin.pljMiterOrBevel;
} // TPenLineJoinConsts

// Pen
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("AB5468AE-1C8E-4534-B4DB-754E56B81D1C")]
public interface IGeometryPenInfo
{
    int GetColor();

    TPenLineJoin GetLineJoin();

    TPenDashStyle GetDashStyle();

    double GetWidth();

    double GetMinWidth();

    int GetDashCount();

    double GetDashValue(int argIndex);
} // IGeometryPenInfo
