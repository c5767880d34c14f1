using System.Runtime.InteropServices;

namespace RT_GeometryMaker;

/// <summary>
/// Backing type is byte so the value crosses the interface as a single byte; keep the numeric
/// values fixed.
/// </summary>
public enum TGeometryBrushType: byte
{
    gbtSolid = 0,
    gbtLinearGradient = 1,
    gbtPattern = 2
} // TGeometryBrushType

/// <summary>
/// First and Last bound the enum so callers can range-check or iterate the values; update Last when
/// adding members.
/// </summary>
public static class TGeometryBrushTypeConsts
{
    public const TGeometryBrushType First = TGeometryBrushType.gbtSolid;
    public const TGeometryBrushType Last = TGeometryBrushType.gbtPattern;
} // TGeometryBrushTypeConsts

// Brush
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("A3F520BD-468D-4332-866F-8A206B078244")]
public interface IGeometryBrushInfo
{
    // Returns the type of the brush. Indicates which other getter methods to call.
    TGeometryBrushType GetBrushType();

    // Color getters. Used only with gbtSolid brush type
    int GetColor();

    // Color getters. Used only with gbtLinearGradient brush type
    int GetColorTo();

    /// <summary>
    /// Gradient start and end points, used only with the gbtLinearGradient brush type.
    /// </summary>
    double GetFromX();

    double GetFromY();

    double GetToX();

    double GetToY();

    // Geometry getters. Used only with gbtPattern brush type
    double GetPatternWidth();

    /// <summary>
    /// Used only with the gbtPattern brush type, together with GetPatternWidth.
    /// </summary>
    double GetPatternHeight();

    // Call this function to export the pattern to a SVG file. Used only with gbtPattern brush type
    void SavePatternToFile([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
} // IGeometryBrushInfo
