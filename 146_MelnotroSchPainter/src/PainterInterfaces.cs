using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter;
using Melnotro.Sch.Painter.Extensions;

namespace Melnotro.Sch.Painter;

/// <summary>
/// Represents the Multivariant
/// </summary>
public interface IProjectContext
{
    /// <summary>
    /// Number of variants known to this context; meaningful after InitForMultiVariants has run on a
    /// document.
    /// </summary>
    int VariationCount { get; }
    bool IsNoVariant { get; }
    string? CurrentVariationId { get; }
    bool ShowAlternateSymbols { get; }
    /// <summary>
    /// Initializes a document to use other variants
    /// </summary>
    /// <param name="document"></param>
    /// <returns>true if there are any variants detected</returns>
    bool InitForMultiVariants(SCHInterfaces.ISchDocument document);
    /// <summary>
    /// Switches drawn objects to the variant at the given index; pair with ResetVariation to return
    /// to the base document.
    /// </summary>
    void SetVariation(int index);
    /// <summary>
    /// Reset to the objects to the base document
    /// </summary>
    void ResetVariation();
    /// <summary>
    /// True when the object with this unique id has variant data in the current project.
    /// </summary>
    bool HasVariants(string uniqueId);
    /// <summary>
    /// returns null if there are no variants
    /// </summary>
    string? GetDefaultVariations(string uniqueId);
    /// <summary>
    /// True when the object with this unique id is drawn in its default variant.
    /// </summary>
    bool IsDefaultVariation(string uniqueId);
}

/// <summary>
/// Represents the SCH Painter's Context 
/// </summary>
public interface ISchPainterContext
{

    /// <summary>
    /// Members that the painters read while drawing; Init must run before they are used.
    /// </summary>
    SchPainterSettings              Settings                    { get; }
    I2DGeometryMaker                Graphics                    { get; }
    Rt_Schematic.ISch_FontManager   FontManager                 { get; }
    SCHInterfaces.IPreferences      Preferences                 { get; }
    RT_ProductFeatureInterfaces.ISchematicFeatures SchematicFeatures { get; }
    SCHInterfaces.IWirerManager?    WireManager                 { get; }
    RT_ClientServerInterface.IClient? Client                    { get; }
    IGeometryGroupContext           DrawGroup                   { get; }
    /// <summary>
    /// Settable so a painter can route transparent background geometry into a separate group.
    /// </summary>
    IGeometryGroupContext? TransparentBackGroup                 { get; set; }
    SCHInterfaces.IHotSpotArrayFactory HotSpotArrayFactory      { get; }
    SchDrawProperties               DrawProperties              { get; }
    /// <summary>
    /// Settable; stays null when no multi-variant project is attached, so callers must check it.
    /// </summary>
    IProjectContext?                ProjectContext              { get; set; }
    /// <summary>
    /// Wire manager and client may be null; when no geometry maker is passed, the implementation
    /// chooses its own.
    /// </summary>
    void Init
    (
        SCHInterfaces.IHotSpotArrayFactory hotSpotArrayFactory,
        Rt_Schematic.ISch_FontManager fontManager,
        SCHInterfaces.IPreferences argPreferences,
        RT_ProductFeatureInterfaces.ISchematicFeatures schematicFeatures,
        SCHInterfaces.IWirerManager? argWirerManager,
        RT_ClientServerInterface.IClient? client,
        I2DGeometryMaker? geometryMaker = null
    );

    /// <summary>
    /// Clone the context with the new drawing group
    /// </summary>
    ISchPainterContext CloneWithNewGroup(IGeometryGroupContext drawGroup);
}

/// <summary>
/// Native window handle, device context and target rectangle for one drawing surface.
/// </summary>
public struct GraphicsParams
{
    public IntPtr Window;
    public IntPtr HDC;
    public Rectangle DrawRect;
}

/// <summary>
/// Grid dot size.
/// </summary>
public enum GridDotSize
{
    /// <summary> Small dots. </summary>
    GridDotSmall,

    /// <summary>
    /// Dots in the middle of sheet are not drawn.
    /// </summary>
    GridDotSmallNoneOnAxes,

    /// <summary> Large dots. </summary>
    GridDotLarge,

    /// <summary>
    /// Dots in the middle of sheet are not drawn.
    /// </summary>
    GridDotLargeNoneOnAxes,

}

/// <summary>
/// Line style.
/// </summary>
public enum LineStyle
{
    /// <summary> Solid. </summary>
    Solid = 0,

    /// <summary> Dashed. </summary>
    Dashed = 1,

    /// <summary> Dotted. </summary>
    Dotted = 2,

    /// <summary> Dash-dotted. </summary>
    DashDotted = 3,

}

/// <summary>
/// Defines functions supported by DrawGraphObjects.
/// </summary>
public interface IDrawGraphObject
{
    /// <summary>
    /// Draws detailed object.
    /// </summary>
    void Draw
    (
        DrawObjectInfo grafObject,
        ISchPainterContext context,
        bool allowHandles,
        bool allowGuideLines,
        bool ignoreEnableDraw
    );

    /// <summary>
    /// Draws graphical object as selected.
    /// </summary>
    void DrawSelection(DrawObjectInfo graphicalObject, ISchPainterContext context, bool allowHandles, bool allowGuideLines);

    /// <summary>
    /// Draws guide lines for object.
    /// </summary>
    void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context);

    /// <summary>
    /// Draws handles for object.
    /// </summary>
    void DrawGraphicalHandles(DrawObjectInfo graphicalObject, ISchPainterContext context);

    /// <summary>
    /// Draws work sheet.
    /// </summary>
    void DrawWorkSpace(SCHInterfaces.ISchDocument doc, ISchPainterContext context);

    /// <summary>
    /// Draws the background used when a screenshot is taken for a comment.
    /// </summary>
    void DrawCommentScreenshotBackground(SCHInterfaces.ISchDocument doc, ISchPainterContext context);

    /// <summary>
    /// Draws area around work sheet.
    /// </summary>
    void DrawAreaAroundSheet(SCHInterfaces.ISchDocument doc, ISchPainterContext context);

    /// <summary>
    /// Does hit test.
    /// </summary>
    Rt_Schematic.THitTestResult HitTest(ISchPainterContext context, DrawObjectInfo graphObject, SCHInterfaces.ISCHHitTester hitTester, int argX, int argY);

    /// <summary>
    /// Draws a component box graphics into the export segment image.
    /// </summary>
    void Export_ToScreen_InvertedCutoutSegment(ISchPainterContext context, SCHInterfaces.IGraphicalObject graphObject, int segmentIndex, Point start, Point stop, bool drawBox, bool drawMarkers);

    /// <summary>
    /// Draws a bundle cover graphics into the export segment image.
    /// </summary>
    void Export_ToScreen_InvertedBundleCover(ISchPainterContext context, SCHInterfaces.IGraphicalObject grafObject, int slope, Point point);
}

/// <summary>
/// Allows for the drawing of components that are represented by external programs.
/// </summary>
public interface IExternalComponentPainter
{
    /// <summary>
    /// Render the back and front parts of an external component.
    /// </summary>
    void DrawGraphicalObject(SCHInterfaces.IGraphicalObject component, IGeometryGroupContext drawGroup);
}
