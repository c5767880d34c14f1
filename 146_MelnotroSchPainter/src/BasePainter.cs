/*
 * Paints schematic objects into a retained tree of named drawing groups held by context.Graphics,
 * then presents that tree to a window, a device context, an SVG or PNG file, or a geometry
 * operation list. View state such as zoom, virtual rect and clip rectangle lives in
 * context.Settings, and the ZoomCorrect and ReverseZoomCorrect methods convert between world and
 * screen coordinates from it. Object notifications (ObjectUpdated, ObjectAdded, ObjectDeleted)
 * clear the affected groups and set hasChanges. Export_ToScreen_Show then redraws into
 * DocumentMainGroup only when hasChanges, backgroundChanged or a missing group calls for it. Every
 * drawing or hit-test entry first runs InitDrawProperties so preferences and owner-document state
 * are current, while cursor, inverted and overlay drawings go to separate groups that
 * ClearTempGroups removes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Numerics;
using Melnotro.GeometryMaker;
using Melnotro.GeometryMaker.SVG;
using Melnotro.Sch.Painter.Debug;
using Melnotro.Sch.Painter.Extensions;
using Basic;
using RT_GeometryMaker;
using rt_basic;
using Rt_Schematic;
using Rt_Util;
using RT_ClientServerInterface;
using RT_PRCImportService.ImportTypes;
using RT_ProductFeatureInterfaces;
using RT_PrjEditHosting;
using SCHInterfaces;
using SCHInterfaces.Core;
using SCHInterfaces.Core.Layout;
using SCHInterfaces.Library;
using SCHInterfaces.Libraryinfo;
using SCHInterfaces.LibReference;
using SCHInterfaces.Primitives;
using SCHInterfaces.Primitives.Markers;
using SCHRender.Primitives;
using Utils = Melnotro.Sch.Painter.Extensions.Utils;
using TRect = rt_basic.TRect;

namespace Melnotro.Sch.Painter;

/// <summary>
/// Implements the painter, geometry export and disposal contracts. Apart from a few flags, the
/// cached Direct2D target and the timing logger, all state is reached through context.
/// </summary>
public class BasePainter : ISCHPainter, IGeometryExporter, IDisposable
{
    /// <summary>
    /// Created once in the constructor and never replaced. It carries Settings, Graphics (the group
    /// tree), DrawProperties, Preferences and FontManager, and every public method reads or writes
    /// through it.
    /// </summary>
    private ISchPainterContext context;

    //  caching

    private I2DGraphics cachedGraphics;

    //  this is just for LG drawing:
    private GraphicsParams graphicsParams;

    //  data
    private bool hasChanges = true;

    /// <summary>
    /// Receives elapsed ticks only for full sheet refreshes in Export_ToScreen_Show. Dispose(true)
    /// disposes it and sets it to null.
    /// </summary>
    private PaintingTimeLogger paintingTimeLogger;

    private bool disposed;
    /// <summary>
    /// Starts true so the first Export_ToScreen_Show also paints the background. It is set again
    /// when SetState_VirtualRect drops BackgroundGroup or when the painter pixel size changes, and
    /// it is cleared after each redraw.
    /// </summary>
    private bool backgroundChanged = true;

    public BasePainter(IHotSpotArrayFactory hotSpotArrayFactory, ISch_FontManager fontManager,
        IPreferences preferences, ISchematicFeatures schematicFeatures, IWirerManager wirerManager,
        IClient client, bool isMetafile, bool isExport, bool useAntiAliasing, bool isPdfExport)
    {
        // The context must be created and initialised before the Settings writes below, which all
        // go through it.
        context = new SchPainterContext();
        context.Init(hotSpotArrayFactory, fontManager, preferences, schematicFeatures, wirerManager, client, null);
        context.Settings.IsMetaFile = isMetafile;
        context.Settings.IsExport = isExport;
        context.Settings.IsPdfExport = isPdfExport;
        // Anti-aliasing is assigned on RenderingSettings rather than on context.Settings like the
        // other constructor flags.
        RenderingSettings.UseAntiAliasing = useAntiAliasing;

        paintingTimeLogger = new PaintingTimeLogger();
    }

    /// <summary>
    /// The finalizer passes false, so managed members are not touched from the finalizer thread.
    /// </summary>
    ~BasePainter()
    {
        Dispose(false);
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The disposed flag makes repeated calls return at once. Only the disposing path touches
    /// context, the cached graphics and the logger, and both references are set to null after
    /// disposal.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposed)
        {
            return;
        }

        if (disposing)
        {
            context.Graphics.ClearGroup(string.Empty, string.Empty);
            (cachedGraphics as IDisposable)?.Dispose();
            cachedGraphics = null;

            paintingTimeLogger?.Dispose();
            paintingTimeLogger = null;
        }

        disposed = true;
    }

    /// <summary>
    /// SurfaceColor is stored as a Color, so the value is converted back to the packed uint form
    /// that SetState_SurfaceColor accepts.
    /// </summary>
    public uint GetState_SurfaceColor()
    {
        return context.Settings.SurfaceColor.ToDelphiColor();
    }

    public TMyRect GetState_VirtualRect()
    {
        return context.Settings.VirtualRect;
    }

    public TMyRect GetState_VirtualWorld()
    {
        return context.Settings.VirtualWorld;
    }

    public int GetState_HorizontalSysFontId()
    {
        return context.Settings.HorizontalSysFontId;
    }

    public int GetState_VerticalSysFontId()
    {
        return context.Settings.VerticalSysFontId;
    }

    public double GetState_ZoomFactor()
    {
        return context.Settings.ZoomFactor;
    }

    public int GetState_FilteredObjectsBlend()
    {
        return context.Settings.FilteredObjectsBlend;
    }

    public double GetState_MinZoomFactor()
    {
        return context.Settings.MinZoomFactor;
    }

    public double GetState_MaxZoomFactor()
    {
        return context.Settings.MaxZoomFactor;
    }

    public TCoordRect GetState_ClipRectangle()
    {
        return context.Settings.ClipRectangle;
    }

    public void SetState_DisplaySelections(bool argValue)
    {
        context.Settings.DisplaySelections = argValue;
    }

    public void SetState_PaintWaterMark(bool argValue)
    {
        context.Settings.PaintWaterMark = argValue;
    }

    public void SetState_Optimized(bool argValue)
    {
        context.Settings.Optimized = argValue;
    }

    public void SetState_HorizontalSysFontId(int argValue)
    {
        context.Settings.HorizontalSysFontId = argValue;
    }

    public void SetState_VerticalSysFontId(int argValue)
    {
        context.Settings.VerticalSysFontId = argValue;
    }

    public void SetState_FilteredObjectsBlend(int argValue)
    {
        context.Settings.FilteredObjectsBlend = argValue;
    }

    /// <summary>
    /// Compares only the four edges; a rect whose Width or Height alone differs is not applied. On
    /// a real change, an existing BackgroundGroup under DocumentMainGroup is dropped and
    /// backgroundChanged is set, so the next Export_ToScreen_Show repaints the background for the
    /// new view.
    /// </summary>
    public void SetState_VirtualRect(TMyRect argRect)
    {
        if (context.Settings.VirtualRect.Left != argRect.Left ||
            context.Settings.VirtualRect.Right != argRect.Right ||
            context.Settings.VirtualRect.Top != argRect.Top ||
            context.Settings.VirtualRect.Bottom != argRect.Bottom)
        {
            if (context.Graphics.HasGroup("DocumentMainGroup", "BackgroundGroup", true))
            {
                context.Graphics.ClearGroup("DocumentMainGroup", "BackgroundGroup");
                backgroundChanged = true;
            }

            context.Settings.VirtualRect = argRect;
        }
    }

    /// <summary>
    /// This is the single place zoom is written, and there is no clamping. A zero or negative value
    /// is stored as given, and the ZoomCorrect family then returns inputs unchanged.
    /// </summary>
    private void InternalSetZoom(double zoom)
    {
        context.Settings.ZoomFactor = zoom;
    }

    // Sets the default view port zoom level for the client
    public void SetState_ZoomFactor(double argZoom)
    {
        InternalSetZoom(argZoom);
    }

    /// <summary>
    /// The edges are copied as given with no zoom conversion, unlike SetClipRectangle, which maps
    /// screen pixels to world coordinates first.
    /// </summary>
    public void SetState_ClipRectangle(TRect argRect)
    {
        var newVal = new TCoordRect
        {
            Top = argRect.Top,
            Left = argRect.Left,
            Bottom = argRect.Bottom,
            Right = argRect.Right
        };
        context.Settings.ClipRectangle = newVal;
    }

    public void SetState_DrawFullDetail(bool argValue)
    {
        context.Settings.DrawFullDetail = argValue;
    }

    public void SetState_DisplayErrors(bool argValue)
    {
        context.Settings.DisplayErrors = argValue;
    }

    public void SetState_PaintColorMode(TPaintColorMode argValue)
    {
        context.Settings.PaintColorMode = argValue;
    }

    public void SetState_ViewPortOffset(TLocation argValue)
    {
    }

    public void SetState_SurfaceColor(uint argValue)
    {
        context.Settings.SurfaceColor = ColorManager.FromDelphiColor(argValue);
    }

    /// <summary>
    /// Height is Top minus Bottom, so Y grows upward in world space. For example, L=0, R=1000,
    /// T=800, B=0 gives a 1000 by 800 world; a Top below Bottom yields a negative Height.
    /// </summary>
    public void SetVirtualWorld(int argL, int argR, int argT, int argB)
    {
        var virtualWorld = new TMyRect
        {
            Left = argL,
            Right = argR,
            Top = argT,
            Bottom = argB,
            Width = argR - argL,
            Height = argT - argB
        };
        context.Settings.VirtualWorld = virtualWorld;
    }

    public void FillScreenRect(TRect argRect, uint argStartColor, uint argEndColor)
    {
    }

    /// <summary>
    /// The test passes when Left &lt;= x1, Right &gt;= x2, Top &gt;= y2 and Bottom &lt;= y1, so
    /// x1/y1 are read as the minimum corner and x2/y2 as the maximum. Touching edges count as
    /// enclosed. For example, rect L0 R100 B0 T50 encloses (10,5,90,45).
    /// </summary>
    private bool MyRectEnclosingCoordRect(TMyRect rect, int x1, int y1, int x2, int y2)
    {
        if (rect.Left > x1)
        {
            return false;
        }

        if (rect.Right < x2)
        {
            return false;
        }

        if (rect.Top < y2)
        {
            return false;
        }

        if (rect.Bottom > y1)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Fits the world box (argX1..argX2, argY1..argY2) into the painter's pixel rect. Zoom is the
    /// smaller of the two axis ratios, and the resulting virtual rect is centred on the box. The
    /// method returns false only when the painter has no area. A box with zero width or height
    /// returns true but leaves zoom and virtual rect unchanged.
    /// </summary>
    public bool SetVirtualRectOnRect(TRect argPainterRect, int argX1, int argY1, int argX2, int argY2)
    {
        var virtualRect = context.Settings.VirtualRect;
        var painterRect = argPainterRect;
        var painterWidth = painterRect.Right - painterRect.Left;
        var painterHeight = painterRect.Bottom - painterRect.Top;

        // graphicsParams.DrawRect holds the last painter pixel size. When that size changes, the
        // graphics cache and the Direct2D target are discarded and both dirty flags are set, so
        // the next present rebuilds everything at the new size.
        if (graphicsParams.DrawRect.Width != painterWidth || graphicsParams.DrawRect.Height != painterHeight)
        {
            graphicsParams.DrawRect = new Rectangle(0, 0, painterWidth, painterHeight);
            context.Graphics.ClearCache();
            (cachedGraphics as IDisposable)?.Dispose();
            cachedGraphics = null;
            hasChanges = true;
            backgroundChanged = true;
        }

        if (painterWidth <= 0 || painterHeight <= 0)
        {
            return false;
        }

        var rWidth = Utils.MathAbs(argX2 - argX1);
        var rHeight = Utils.MathAbs(argY2 - argY1);
        if (rWidth != 0 && rHeight != 0)
        {
            // Worked example: a painter of 800x600 and a box of 4000x2000 give ratios 0.2 and 0.3,
            // so zoom becomes 0.2 and the whole box fits horizontally.
            InternalSetZoom((double)painterWidth / rWidth < (double)painterHeight / rHeight
                ? (double)painterWidth / rWidth
                : (double)painterHeight / rHeight);

            // Continuing the example, the rect becomes 800/0.2 = 4000 wide and 600/0.2 = 3000 tall
            // in world units.
            virtualRect.Width = ReverseZoomCorrect(painterWidth); //point count
            virtualRect.Height = ReverseZoomCorrect(painterHeight); //point count

            // Both halves use integer division, so the centring can be off by one unit. In the
            // example, Left = x1 + 2000 - 2000 = x1 and Bottom = y1 + 1000 - 1500 = y1 - 500.
            virtualRect.Left = argX1 + rWidth / 2 - virtualRect.Width / 2;
            virtualRect.Bottom = argY1 + rHeight / 2 - virtualRect.Height / 2;
            virtualRect.Right = virtualRect.Left + virtualRect.Width;
            virtualRect.Top = virtualRect.Bottom + virtualRect.Height;

            // While the view does not yet enclose the requested box, zoom drops by 0.1 per pass,
            // capped at 100 passes; metafile output skips this loop.
            var iteration = 0;
            while (!context.Settings.IsMetaFile && iteration < 100 &&
                   !MyRectEnclosingCoordRect(virtualRect, argX1, argY1, argX2, argY2))
            {
                iteration++;
                var newZoom = context.Settings.ZoomFactor - 0.1;
                // Zoom is never lowered past this floor. When the next step would cross it, the
                // loop ends with the last zoom above it, even if the box is still not enclosed.
                if (newZoom < 1.1999999287581886e-06)
                {
                    break;
                }

                InternalSetZoom(newZoom);

                // Rounding in ReverseZoomCorrect and the halving above can leave the rect a unit
                // short of the box, and each lower zoom here widens it.
                virtualRect.Width = ReverseZoomCorrect(painterWidth); // point count
                virtualRect.Height = ReverseZoomCorrect(painterRect.Bottom - painterRect.Top); // point count

                virtualRect.Left = argX1 + rWidth / 2 - virtualRect.Width / 2;
                virtualRect.Bottom = argY1 + rHeight / 2 - virtualRect.Height / 2;
                virtualRect.Right = virtualRect.Left + virtualRect.Width;
                virtualRect.Top = virtualRect.Bottom + virtualRect.Height;
            }

            // The final rect is derived once more from the final zoom, whichever way the loop
            // ended.
            virtualRect.Width = ReverseZoomCorrect(painterWidth);
            virtualRect.Height = ReverseZoomCorrect(painterHeight);
            virtualRect.Left = argX1 + rWidth / 2 - virtualRect.Width / 2;
            virtualRect.Bottom = argY1 + rHeight / 2 - virtualRect.Height / 2;
            virtualRect.Right = virtualRect.Left + virtualRect.Width;
            virtualRect.Top = virtualRect.Bottom + virtualRect.Height;

            // Going through SetState_VirtualRect means the background group is invalidated only
            // when an edge actually moved.
            SetState_VirtualRect(virtualRect);
        }

        return true;
    }

    /// <summary>
    /// Refreshes the per-draw snapshot in DrawProperties: it clears the object and font caches,
    /// reloads preferences, and resolves the owning document. Every drawing and hit-test entry
    /// calls it first. When no document is found, it returns after setting OwnerDocument, and the
    /// connection lists stay null. Fields assigned after that check keep whatever the previous call
    /// left.
    /// </summary>
    private void InitDrawProperties(IGraphicalObject argGrafObject)
    {
        context.DrawProperties.DrawObjectsCache.Clear();
        context.DrawProperties.FontCache.Clear();

        //we cache WireConnections and BusConnections to prevent many huge ISchString interface reference copying
        context.DrawProperties.WireConnections = null;
        context.DrawProperties.BusConnections = null;

        context.DrawProperties.WireDisplay = context.Preferences.Get_WireAutoJunctionsDisplay();
        context.DrawProperties.BusDisplay = context.Preferences.Get_BusAutoJunctionsDisplay();

        context.DrawProperties.WireAutoJunctionsColor =
            ColorManager.FromDelphiColor(context.Preferences.Get_WireAutoJunctionsColor());
        context.DrawProperties.BusAutoJunctionsColor =
            ColorManager.FromDelphiColor(context.Preferences.Get_BusAutoJunctionsColor());

        context.DrawProperties.RadiusJunctionWire =
            SchematicConstants.JunctionSize[context.Preferences.Get_WireAutoJunctionsSize()];
        context.DrawProperties.RadiusJunctionBus =
            SchematicConstants.JunctionSize[context.Preferences.Get_BusAutoJunctionsSize()];

        context.DrawProperties.SelectionColor = ColorManager.FromDelphiColor(context.Preferences.Get_SelectionColor());
        context.DrawProperties.DisplayStringsAsRotated = context.Preferences.Get_DisplayStringsAsRotated();
        context.DrawProperties.AFDimLevel = context.Preferences.Get_AF_DimLevel();
        context.DrawProperties.PhysicalViewDimLevel = context.Preferences.Get_PhysicalViewDimLevel();
        context.DrawProperties.MarkManualParameters = context.Preferences.Get_MarkManualParameters();
        context.DrawProperties.ShowPinDesignator = context.Preferences.Get_ShowPinDesignator();

        // The object may itself be the document; otherwise its owner document is used. A null
        // argument yields a null document through the null-conditional call.
        var doc = argGrafObject as ISchDocument ?? argGrafObject?.GetOwnerDocumentExt();

        context.DrawProperties.OwnerDocument = doc;
        if (context.DrawProperties.OwnerDocument == null)
        {
            return;
        }

        context.DrawProperties.DocumentAreaColor = ColorManager.FromDelphiColor(doc.GetState_AreaColor());
        context.DrawProperties.DocumentOwnBoundingRectangle = doc.GetState_OwnBoundingRectangle().ToRectangle();

        // The first selected object is cleared when there is no selection.
        if (doc.GetState_SelectedObjects().Count() > 0)
        {
            context.DrawProperties.FirstSelectedObj = doc.GetState_SelectedObjects().At(0);
        }
        else
        {
            context.DrawProperties.FirstSelectedObj = null;
        }

        context.DrawProperties.IsInEditorView = doc.IsInEditorView();
        context.DrawProperties.DocumentIsMasked = doc.GetState_CompilationMasked();
        context.DrawProperties.DocumentIsDimmed = doc.GetState_Dimmed();
        context.DrawProperties.ShowAlternateSymbols = doc.ShowAlternateSymbols();

        //  modify wire/bus junctions colors: magic rule V10.1.449
        var objInfo = DrawObjectInfo.GetObjectInfo(null, doc);
        var docAreaColor = context.DrawProperties.DocumentAreaColor;
        context.DrawProperties.WireAutoJunctionsColor = DrawGraphObjectBase.GetDrawingColorForObject(objInfo, context,
            context.DrawProperties.WireAutoJunctionsColor, docAreaColor);
        context.DrawProperties.BusAutoJunctionsColor = DrawGraphObjectBase.GetDrawingColorForObject(objInfo, context,
            context.DrawProperties.BusAutoJunctionsColor, docAreaColor);

        // Connection lists are loaded only for ISheet documents; other documents keep the nulls
        // set at the top.
        var document = context.DrawProperties.OwnerDocument as ISheet;
        if (document != null)
        {
            context.DrawProperties.WireConnections = document.GetState_WireConnections();
            context.DrawProperties.BusConnections = document.GetState_BusConnections();
        }
    }

    /// <summary>
    /// A redraw happens when hasChanges is set, when the object's unique group is missing under
    /// DocumentMainGroup, or when backgroundChanged is set. The final argument is true only when
    /// the background alone changed. Both flags are cleared after the draw, so an unchanged object
    /// is not repainted on later calls.
    /// </summary>
    public void Export_ToScreen_Show(IGraphicalObject argGrafObject, bool allowHandles, bool allowGuideLines,
        bool ignoreEnableDraw)
    {
        var objInfo = DrawObjectInfo.GetObjectInfo(null, argGrafObject);

        var changed = hasChanges;

        if (!changed)
        {
            var uniqueId = objInfo.GetUniqueIdentifier(context);
            changed = !context.Graphics.HasGroup("DocumentMainGroup", uniqueId, false);
        }

        if (changed || backgroundChanged)
        {
            Stopwatch sw = null;
            // Evaluated before drawing, so timing covers only a sheet drawn from scratch. A sheet
            // redrawn because hasChanges was set while its group still existed is not measured.
            var isFullRefresh = argGrafObject is ISheet &&
                                !context.Graphics.HasGroup("DocumentMainGroup",
                                    objInfo.GetUniqueIdentifier(context), false);


            if (isFullRefresh)
            {
                sw = new Stopwatch();
                sw.Start();
            }

            InitDrawProperties(argGrafObject);

            // The group is created on first use and found afterwards, and the cloned context
            // directs all drawing into it.
            var docMainGroup = context.Graphics.CreateOrFindGroup(null, "DocumentMainGroup");
            DrawGraphObjectBase.Export_ToScreen_Show(context.CloneWithNewGroup(docMainGroup),
                objInfo, allowHandles, allowGuideLines, ignoreEnableDraw,
                (backgroundChanged && !changed));

            hasChanges = false;
            backgroundChanged = false;

            if (isFullRefresh)
            {
                paintingTimeLogger.RegisterMeasurement(sw.ElapsedTicks);
            }
        }
    }

    /// <summary>
    /// Draws only the selection into a freshly cleared tree. hasChanges is then set, so the next
    /// Export_ToScreen_Show rebuilds the full document instead of leaving only the selection.
    /// </summary>
    public void Export_ToScreen_Show_SelectedOnly(ISchDocument argDocument)
    {
        InitDrawProperties(argDocument);

        context.Graphics.ClearGroup(string.Empty, string.Empty);

        var docMainGroup = context.Graphics.CreateOrFindGroup(null, "DocumentMainGroup");
        DrawGraphObjectBase.Export_ToScreen_SelectedOnly(context.CloneWithNewGroup(docMainGroup),
            argDocument);

        hasChanges = true;
    }

    /// <summary>
    /// A fontId of 0 means the horizontal system font. The name defaults to Tahoma, and a
    /// non-positive reported size becomes 10. The size is multiplied by 100000 (10 becomes
    /// 1,000,000), and the width reported by the font manager is not passed on.
    /// </summary>
    private FontInfo GetFontInfo(int fontId)
    {
        var fontSize = 0;
        var width = 0;
        var isBold = false;
        var isItalic = false;
        var isUnderline = false;
        var isStrikeout = false;
        var fontName = "Tahoma";
        var fId = fontId == 0 ? context.Settings.HorizontalSysFontId : fontId;
        context.FontManager.GetFontSpec(fId, ref fontSize, ref width, ref isBold, ref isItalic, ref
            isUnderline, ref isStrikeout, ref fontName);
        if (fontSize <= 0)
        {
            fontSize = 10;
        }

        return new FontInfo(fontSize * 100000, 0, isBold, isItalic, isUnderline, isStrikeout, fontName);
    }

    private int GetFontID(int size, int rotation = 0, bool underLine = false, bool italic = false, bool bold = false,
        bool strikeOut = false, string fontName = "")
    {
        return context.FontManager.GetFontID(size, rotation, underLine, italic, bold, strikeOut, fontName);
    }

    /// <summary>
    /// This overload measures without extent and without trailing white characters.
    /// </summary>
    public void GetStringWidthAndHeight(ref int argWidth, ref int argHeight, string argS, int argFontId,
        bool argUseCurrentZoom)
    {
        GetStringWidthAndHeight(ref argWidth, ref argHeight, argS, argFontId, argUseCurrentZoom, false, false);
    }

    /// <summary>
    /// The FontInfo is disposed when the method ends. Results are rounded with Math.Round's default
    /// midpoint rule, so 2.5 becomes 2 and 3.5 becomes 4.
    /// </summary>
    public void GetStringWidthAndHeight(ref int argWidth, ref int argHeight, string argS, int argFontId,
        bool argUseCurrentZoom, bool argIncludeExtent,
        bool argWithWhiteChars)
    {
        using var fontInfo = GetFontInfo(argFontId);

        var result = context.Graphics.MeasureString(argS, fontInfo, argIncludeExtent, argWithWhiteChars);
        argWidth = (int)Math.Round(result.X);
        argHeight = (int)Math.Round(result.Y);
    }

    /// <summary>
    /// Maps a world X to a screen X by offsetting from the view's left edge and scaling. For
    /// example, zoom 0.2, Left 1000 and x 1500 give 100.
    /// </summary>
    public int ZoomCorrectCoordX(int argX)
    {
        return (int)Math.Round(context.Settings.ZoomFactor * (argX - context.Settings.VirtualRect.Left));
    }

    /// <summary>
    /// Y is flipped: the distance is measured down from the view's Top, so screen Y grows downward.
    /// For example, zoom 0.2, Top 3000 and y 2500 give 100.
    /// </summary>
    public int ZoomCorrectCoordY(int argY)
    {
        return (int)Math.Round(context.Settings.ZoomFactor * (context.Settings.VirtualRect.Top - argY));
    }

    /// <summary>
    /// Scales a length rather than a coordinate, with no offset. A zero or negative zoom returns
    /// the input unchanged.
    /// </summary>
    public int ZoomCorrect(int argX)
    {
        return context.Settings.ZoomFactor > 0 ? (int)Math.Round(context.Settings.ZoomFactor * argX) : argX;
    }

    /// <summary>
    /// This is the inverse of ZoomCorrect; for example, 800 pixels at zoom 0.2 give 4000 world
    /// units. It also returns the input unchanged when zoom is not positive.
    /// </summary>
    public int ReverseZoomCorrect(int argX)
    {
        return context.Settings.ZoomFactor > 0 ? (int)Math.Round(1 / context.Settings.ZoomFactor * argX) : argX;
    }

    /// <summary>
    /// Converts a screen-pixel rectangle into world coordinates before storing it. Because Y flips,
    /// the screen Top maps to the larger world Y.
    /// </summary>
    public void SetClipRectangle(TRect argR)
    {
        var newVal = new TCoordRect
        {
            Left = ReverseZoomCorrectCoordX(argR.Left),
            Right = ReverseZoomCorrectCoordX(argR.Right),
            Bottom = ReverseZoomCorrectCoordY(argR.Bottom),
            Top = ReverseZoomCorrectCoordY(argR.Top)
        };
        context.Settings.ClipRectangle = newVal;
    }

    /// <summary>
    /// The scaled offset is rounded before Left is added, so the result is always a whole world
    /// unit. The Single variants below skip the rounding.
    /// </summary>
    public int ReverseZoomCorrectCoordX(int argX)
    {
        return context.Settings.ZoomFactor > 0
            ? (int)Math.Round(1 / context.Settings.ZoomFactor * argX) + context.Settings.VirtualRect.Left
            : argX;
    }

    public int ReverseZoomCorrectCoordY(int argY)
    {
        return context.Settings.ZoomFactor > 0
            ? context.Settings.VirtualRect.Top - (int)Math.Round(1 / context.Settings.ZoomFactor * argY)
            : argY;
    }

    public float ReverseZoomCorrectCoordXSingle(float argX)
    {
        return context.Settings.ZoomFactor > 0
            ? (float)(1 / context.Settings.ZoomFactor * argX) + context.Settings.VirtualRect.Left
            : argX;
    }

    public float ReverseZoomCorrectCoordYSingle(float argY)
    {
        return context.Settings.ZoomFactor > 0
            ? context.Settings.VirtualRect.Top - (float)(1 / context.Settings.ZoomFactor * argY)
            : argY;
    }

    /// <summary>
    /// Converted in place. Because Y flips, a world Top above Bottom becomes a screen Top that is
    /// smaller than screen Bottom.
    /// </summary>
    public void ZoomCorrectRectangle(ref TRect argRect)
    {
        argRect.Left = ZoomCorrectCoordX(argRect.Left);
        argRect.Top = ZoomCorrectCoordY(argRect.Top);
        argRect.Right = ZoomCorrectCoordX(argRect.Right);
        argRect.Bottom = ZoomCorrectCoordY(argRect.Bottom);
    }

    public bool IsPointOnHandle(int argHandleX, int argHandleY, TLocation argPoint)
    {
        return context.Settings.IsPointOnHandle(argHandleX, argHandleY, argPoint.X, argPoint.Y);
    }

    public void Export_ToScreen_MiniView(IGraphicalObject argDocument)
    {
    }

    /// <summary>
    /// Draw properties are refreshed first so the hit test sees the current preferences, selection
    /// and document state.
    /// </summary>
    public THitTestResult GetState_HitTestResult(IGraphicalObject argGrafObject, ISCHHitTester hitTester, int argX,
        int argY)
    {
        InitDrawProperties(argGrafObject);
        return DrawGraphObjectBase.GetState_HitTestResult(context, argGrafObject, hitTester, argX,
            argY);
    }


    /// <summary>
    /// Each of the three temporary groups is cleared independently, according to its flag.
    /// </summary>
    private void InternalClearTempGroups(bool inverted, bool cursor, bool overlay)
    {
        if (inverted)
        {
            context.Graphics.ClearGroup(string.Empty, "InvertedObjects");
        }

        if (cursor)
        {
            context.Graphics.ClearGroup(string.Empty, "CursorGroup");
        }

        if (overlay)
        {
            context.Graphics.ClearGroup(string.Empty, "OverleyGroup");
        }
    }

    /// <summary>
    /// Renders the whole group tree onto the given target for the current view. Both virtual-rect
    /// corners pass through DefaultDrawTransform, and Min/Max then normalise top and bottom
    /// whatever the transform's Y direction.
    /// </summary>
    private void PresentToGraphics(I2DGraphics graphics)
    {
        var left = (double)context.Settings.VirtualRect.Left;
        var right = (double)context.Settings.VirtualRect.Right;
        var top = (double)context.Settings.VirtualRect.Top;
        var bottom = (double)context.Settings.VirtualRect.Bottom;

        var transform = context.Settings.DefaultDrawTransform;
        transform.ApplyCoordXY(ref left, ref top);
        transform.ApplyCoordXY(ref right, ref bottom);

        //  calculate transform
        var rect = new SharpDX.Mathematics.Interop.RawRectangleF((float)left, (float)Math.Min(top, bottom),
            (float)right, (float)Math.Max(top, bottom));
        var scale = (float)transform.ReverseZoom(context.Settings.ZoomFactor);

        // With System.Numerics row vectors, translation times scale means the point is moved
        // first, so the rect's top-left lands at the origin before scaling. The pushed transform
        // is popped when the using block ends.
        var transformMatrix = Matrix3x2.CreateScale(scale);
        transformMatrix = Matrix3x2.CreateTranslation(-rect.Left, -rect.Top) * transformMatrix;

        using (graphics.PushTransform(transformMatrix))
        {
            context.Graphics.Present(graphics, rect, scale);
        }
    }

    /// <summary>
    /// The cache is cleared because its entries belong to the previous target. The old Direct2D
    /// graphics is disposed before its replacement is built for the new window.
    /// </summary>
    private void UpdateDirect2DGraphics(IntPtr wnd)
    {
        graphicsParams.Window = wnd;
        graphicsParams.HDC = IntPtr.Zero;
        context.Graphics.ClearCache();
        (cachedGraphics as IDisposable)?.Dispose();
        cachedGraphics = new Direct2DGraphics(wnd);
    }

    /// <summary>
    /// The Direct2D target is rebuilt when the window handle changes or when none exists, which
    /// covers the first call and the call after a dropped target. The InvertedObjects group is
    /// given transparency 125 on each present, the same value used for the cursor pen alpha.
    /// </summary>
    public void PresentToWnd(IntPtr wnd)
    {
        // LG mode
        if (graphicsParams.Window != wnd || cachedGraphics == null)
        {
            UpdateDirect2DGraphics(wnd);
        }

        if (context.Graphics.HasGroup("InvertedObjects", "", false))
        {
            context.Graphics.MakeGroupTransparent("InvertedObjects", 125);
        }

        try
        {
            PresentToGraphics(cachedGraphics);
        }
        catch (SharpDX.SharpDXException e)
        {
            // For the listed result codes, the cache and target are dropped and the exception is
            // swallowed, so this frame is skipped and the next call rebuilds the target. Any other
            // code is rethrown with its original stack.
            if (e.ResultCode.Code == -2005270523 || //recreate target 1
                e.ResultCode.Code == -2003238900 || //recreate target 2
                e.ResultCode.Code == -2005270494) //for some reason occured sometimes
            {
                context.Graphics.ClearCache();
                (cachedGraphics as IDisposable)?.Dispose();
                cachedGraphics = null;
            }
            else
            {
                throw;
            }
        }
    }

    /// <summary>
    /// A new GDI wrapper is made for each call. The cache is cleared before and after, so this
    /// target neither reuses nor leaves behind cached entries.
    /// </summary>
    public void PresentToDC(IntPtr dc)
    {
        context.Graphics.ClearCache();

        using (var gdi = new SchGdiGraphics(dc))
        {
            PresentToGraphics(gdi);
            context.Graphics.ClearCache();
        }
    }

    public void DrawFixedWidthBox(int argX1, int argY1, int argX2, int argY2, TPenStyle argPenStyle, uint argPenColor)
    {
    }

    public void SetState_InvertMode(bool argValue)
    {
    }

    /// <summary>
    /// Draws the object into InvertedObjects while Settings.Inverted is true. The finally block
    /// resets the flag even if drawing throws. Drawings accumulate in this group until
    /// ClearTempGroups is called with the inverted flag.
    /// </summary>
    public void Export_ToScreen_Invert(IGraphicalObject argGrafObject)
    {
        InitDrawProperties(argGrafObject);

        var invertedObjectsGroup = context.Graphics.CreateOrFindGroup(null, "InvertedObjects");
        context.Settings.Inverted = true;
        try
        {
            DrawGraphObjectBase.Export_ToScreen_Show(context.CloneWithNewGroup(invertedObjectsGroup),
                DrawObjectInfo.GetObjectInfo(context, argGrafObject),
                false, false, true, false);
        }
        finally
        {
            context.Settings.Inverted = false;
        }
    }

    /// <summary>
    /// Any previous cursor is removed first, so only one cursor exists at a time. The arm length is
    /// 50 screen pixels in world units; for example, at zoom 0.5 it is 100. A shape without a case
    /// clears the old cursor and draws nothing.
    /// </summary>
    public void InvertCursor(int argLastCursorX, int argLastCursorY, uint argColor, TCursorShape argCursorShape)
    {
        if (context.Graphics.HasGroup("CursorGroup", "", false))
        {
            context.Graphics.ClearGroup(string.Empty, "CursorGroup");
        }

        var penSize = ReverseZoomCorrect(50);
        var pen = new PenInfo(Color.FromArgb(125, ColorManager.FromDelphiColor(argColor)), 0, DashStyleInfo.Solid, 1f);
        var cursorGroup = context.Graphics.CreateOrFindGroup(null, "CursorGroup");

        switch (argCursorShape)
        {
            case TCursorShape.CsCross:
                cursorGroup.DrawLine(pen, argLastCursorX - penSize, argLastCursorY, argLastCursorX + penSize,
                    argLastCursorY);
                cursorGroup.DrawLine(pen, argLastCursorX, argLastCursorY - penSize, argLastCursorX,
                    argLastCursorY + penSize);
                break;

            case TCursorShape.CsCrossDoc:
                // The full-document cross spans the visible area clipped to the virtual world, so
                // the lines stop at the document's edges when the view is larger.
                var rect = context.Settings.VirtualRect;
                rect.Left = Math.Max(rect.Left, context.Settings.VirtualWorld.Left);
                rect.Right = Math.Min(rect.Right, context.Settings.VirtualWorld.Right);
                rect.Bottom = Math.Max(rect.Bottom, context.Settings.VirtualWorld.Bottom);
                rect.Top = Math.Min(rect.Top, context.Settings.VirtualWorld.Top);
                rect.Width = rect.Right - rect.Left;
                rect.Height = rect.Top - rect.Bottom;
                cursorGroup.DrawLine(pen, rect.Left, argLastCursorY, rect.Right, argLastCursorY);
                cursorGroup.DrawLine(pen, argLastCursorX, rect.Top, argLastCursorX, rect.Bottom);
                break;

            case TCursorShape.CsCrossSmall:
                cursorGroup.DrawLine(pen, argLastCursorX - penSize, argLastCursorY - penSize, argLastCursorX + penSize,
                    argLastCursorY + penSize);
                cursorGroup.DrawLine(pen, argLastCursorX - penSize, argLastCursorY + penSize, argLastCursorX + penSize,
                    argLastCursorY - penSize);
                break;

            case TCursorShape.CsCrossSmallSmall:
                // Integer division: an arm of 100 becomes 14.
                penSize /= 7;
                cursorGroup.DrawLine(pen, argLastCursorX - penSize, argLastCursorY - penSize, argLastCursorX + penSize,
                    argLastCursorY + penSize);
                cursorGroup.DrawLine(pen, argLastCursorX - penSize, argLastCursorY + penSize, argLastCursorX + penSize,
                    argLastCursorY - penSize);
                break;
        }
    }

    public bool GetState_InvertMode()
    {
        return false;
    }

    /// <summary>
    /// The drawing is looked up for the bus cutout object kind. If the factory returns null,
    /// nothing is drawn.
    /// </summary>
    public void Export_ToScreen_InvertedCutoutSegment(IGraphicalObject argGrafObject, int argSegmentIndex,
        TLocation argStart, TLocation argStop, bool argDrawBox, bool argDrawMarkers)
    {
        InitDrawProperties(argGrafObject);
        GraphicsFactory.GetGraphicalObjectDrawing(TObjectId.eBusCutoutObject)?.Export_ToScreen_InvertedCutoutSegment(
            context, argGrafObject,
            argSegmentIndex,
            argStart.ToPoint(), argStop.ToPoint(), argDrawBox, argDrawMarkers);
    }

    /// <summary>
    /// An empty string draws nothing, and a null string throws on Length. Text goes to OverleyGroup
    /// using a font id built from the size alone with default style.
    /// </summary>
    public void DrawDebugText(int x, int y, int fontSize, string value)
    {
        if (value.Length == 0)
        {
            return;
        }

        var textsGroup = context.Graphics.CreateOrFindGroup(null, "OverleyGroup");
        var fontId = GetFontID(fontSize);
        var font = GetFontInfo(fontId);
        textsGroup.DrawString(value, font, new BrushInfo(ColorManager.GridSpot), x, y);
    }

    public void Export_ToScreen_InvertedBundleCover(IGraphicalObject argGrafObject, int argSlope, TLocation argLocation)
    {
        InitDrawProperties(argGrafObject);
        GraphicsFactory.GetGraphicalObjectDrawing(TObjectId.eBusObject)?.Export_ToScreen_InvertedBundleCover(context,
            argGrafObject, argSlope, argLocation.ToPoint());
    }

    /// <summary>
    /// Measures the height of "W" and converts it to screen pixels with ZoomCorrect.
    /// </summary>
    public int GetScreenFontHeight(int argFontId)
    {
        int w = 0;
        var h = 0;
        GetStringWidthAndHeight(ref w, ref h, "W", argFontId, false);
        return ZoomCorrect(h);
    }

    /// <summary>
    /// The image keeps its pixel size on screen by converting its width and height to world units;
    /// for example, 32 pixels at zoom 0.5 give a half-width of 32. The colour of the top-left pixel
    /// is made transparent on a clone before drawing.
    /// </summary>
    public void DrawGraphic_CenteredAboutLocation(int argX, int argY, IntPtr argGraphic)
    {
        //IRL size

        var group = context.Graphics.CreateOrFindGroup(null, "OverleyGroup");

        using var bitmap = Image.FromHbitmap(argGraphic);
        var halfwidth = ReverseZoomCorrect(bitmap.Width) / 2;
        var halfheight = ReverseZoomCorrect(bitmap.Height) / 2;
        var correctedBitmap = (Bitmap)bitmap.Clone();

        correctedBitmap.MakeTransparent(correctedBitmap.GetPixel(0, 0));
        group.DrawImage(correctedBitmap, argX - halfwidth, argY - halfheight, argX + halfwidth, argY + halfheight, 1.0, true);
    }

    public void ResetClipRectangle()
    {
    }

    public void DrawHighlightedGridSpot(int argX, int argY)
    {
        // Eight screen pixels in world units, so the marker keeps a constant on-screen size at any
        // zoom.
        var size = ReverseZoomCorrect(8);

        var pen = new PenInfo(ColorManager.GridSpot, 1, DashStyleInfo.Solid, 1f);
        var group = context.Graphics.CreateOrFindGroup(null, "OverleyGroup");

        group.DrawLine(pen, argX - size, argY - size, argX + size, argY + size);
        group.DrawLine(pen, argX + size, argY - size, argX - size, argY + size);
    }

    public void DrawHighlightedLineSpot(int argX, int argY)
    {
        var size = ReverseZoomCorrect(8);
        var pen = new PenInfo(ColorManager.HotSpot, 1, DashStyleInfo.Solid, 1f);
        var group = context.Graphics.CreateOrFindGroup(null, "OverleyGroup");

        group.DrawLine(pen, argX - size, argY - size, argX + size, argY + size);
        group.DrawLine(pen, argX + size, argY - size, argX - size, argY + size);
    }

    public void DrawHighlightedHotSpot(int argX, int argY)
    {
        // This is larger than the grid and line markers, and it draws both an X and a plus.
        var size = ReverseZoomCorrect(12);
        var pen = new PenInfo(ColorManager.HotSpot, 1, DashStyleInfo.Solid, 1f);
        var group = context.Graphics.CreateOrFindGroup(null, "OverleyGroup");

        group.DrawLine(pen, argX - size, argY - size, argX + size, argY + size);
        group.DrawLine(pen, argX + size, argY - size, argX - size, argY + size);
        group.DrawLine(pen, argX, argY - size, argX, argY + size);
        group.DrawLine(pen, argX + size, argY, argX - size, argY);
    }

    public void DrawFocusRect(TRect argRect)
    {
        // The rectangle's edges are passed as given, with no zoom conversion.
        var pen = new PenInfo(Color.Black, 1, DashStyleInfo.Dash, 1f);
        var group = context.Graphics.CreateOrFindGroup(null, "OverleyGroup");
        group.DrawRectangle(pen, argRect.Left, argRect.Top, argRect.Right, argRect.Bottom);
    }

    public void DrawLine(int argX1, int argY1, int argX2, int argY2, TPenStyle argPenStyle, int argPenWidth,
        uint argPenColor)
    {
        // The style is mapped to a dash style, and the line goes into OverleyGroup.
        var pen = new PenInfo(ColorManager.FromDelphiColor(argPenColor), argPenWidth, argPenStyle.ToDashStyle(), 1f);
        var group = context.Graphics.CreateOrFindGroup(null, "OverleyGroup");
        group.DrawLine(pen, argX1, argY1, argX2, argY2);
    }

    public void DrawColoredBox(int argX1, int argY1, int argX2, int argY2, TPenStyle argPenStyle, int argBrushStyle,
        uint argPenColor, uint argBrushColor, int argPenWidth, IStyleEffect argStyleEffect)
    {
    }

    public void DrawColoredCircle(int argX, int argY, int argRadius, TPenStyle argPenStyle, int argBrushStyle,
        uint argPenColor, uint argBrushColor, int argPenWidth)
    {
        // A brush style of 0 adds a fill using argPenColor. The outline is drawn in every case,
        // after the fill so it stays on top.
        var group = context.Graphics.CreateOrFindGroup(null, "OverleyGroup");
        if (argBrushStyle == 0)
        {
            var brush = new BrushInfo(ColorManager.FromDelphiColor(argPenColor));
            group.FillEllipse(brush, argX, argY, argRadius * 2, argRadius * 2);
        }

        var pen = new PenInfo(ColorManager.FromDelphiColor(argPenColor), argPenWidth, argPenStyle.ToDashStyle(), 1f);
        group.DrawEllipse(pen, argX, argY, argRadius * 2, argRadius * 2);
    }

    public void DrawWorkSpace(IGraphicalObject argSheet)
    {
        // The argument is cast to ISchDocument, so an object that is not a document reaches the
        // workspace drawing as null.
        InitDrawProperties(argSheet);
        var docOutlineGroup = context.Graphics.CreateOrFindGroup(null, "WorkSpaceGroup");
        DrawGraphObjectBase.Export_ToScreen_Workspace(context.CloneWithNewGroup(docOutlineGroup),
            argSheet as ISchDocument);
    }

    public void DrawTemplate(IGraphicalObject argTemplate)
    {
        // Draws into TemplateGroup rather than DocumentMainGroup, with handles and guide lines off
        // and ignoreEnableDraw set.
        InitDrawProperties(argTemplate);
        var templateGroup = context.Graphics.CreateOrFindGroup(null, "TemplateGroup");
        DrawGraphObjectBase.Export_ToScreen_Show(context.CloneWithNewGroup(templateGroup),
            DrawObjectInfo.GetObjectInfo(context, argTemplate), false, false, true, false);
    }

    public IGeometryData2D GetGeometryData(IGraphicalObject argGrafObject)
    {
        return null;
    }

    /// <summary>
    /// These seven object kinds also own an entry in TransparentBackGroup, which must be cleared
    /// alongside their main group.
    /// </summary>
    private bool CanHaveTransparentBack(DrawObjectInfo obj)
    {
        var id = obj.ObjectId;
        return id == TObjectId.ePin ||
               id == TObjectId.eSymbol ||
               id == TObjectId.eParameter ||
               id == TObjectId.eLabel ||
               id == TObjectId.eEllipticalArc ||
               id == TObjectId.eTemplate ||
               id == TObjectId.eDeviceSheetSymbol;
    }

    /// <summary>
    /// A null argument invalidates everything: the main group, all temporary groups and the
    /// selection. Otherwise, it clears the object's group, its top-level container's group unless
    /// that is a sheet or segment, the selection, and any transparent-back entry. hasChanges is set
    /// in both cases.
    /// </summary>
    public void ObjectUpdated(IGraphicalObject argGrafObject, string argGroup)
    {
        if (argGrafObject == null)
        {
            context.Graphics.ClearGroup(string.Empty, "DocumentMainGroup");
            ClearTempGroups(true, true, true);
            context.Graphics.ClearGroup("DocumentMainGroup", "SelectionGroup");
        }
        else
        {
            var info = DrawObjectInfo.GetObjectInfo(null, argGrafObject);

            var uniqueId = info.GetUniqueIdentifier(context);
            context.Graphics.ClearGroup("DocumentMainGroup", uniqueId);

            var container = GetHighLevelOwnerContainer(info);

            var containerObjId = container?.ObjectId ?? TObjectId.eSheet;
            if (containerObjId != TObjectId.eSheet && containerObjId != TObjectId.eSegment)
            {
                uniqueId = container.GetUniqueIdentifier(context);
                context.Graphics.ClearGroup("DocumentMainGroup", uniqueId);
            }

            if (context.Graphics.HasGroup("DocumentMainGroup", "SelectionGroup", false))
            {
                context.Graphics.ClearGroup("DocumentMainGroup", "SelectionGroup");
            }

            if (CanHaveTransparentBack(info))
            {
                context.Graphics.ClearGroup("TransparentBackGroup", info.GetTransparentBackId(context));
            }
        }

        hasChanges = true;
    }

    /// <summary>
    /// Walks up the container chain, inserting each element at the front, so the list runs from
    /// root to object. It returns the second element when the chain has more than two entries. For
    /// example, sheet, symbol, pin returns the symbol, while sheet, wire returns null. The walk
    /// ends when GetObjectInfo yields null.
    /// </summary>
    private DrawObjectInfo GetHighLevelOwnerContainer(DrawObjectInfo container)
    {
        var containers = new System.Collections.Generic.List<DrawObjectInfo>();
        while (container != null)
        {
            containers.Insert(0, container);
            container = DrawObjectInfo.GetObjectInfo(null, container.DrawObj.GetState_GraphicalContainer());
        }

        return containers.Count > 2 ? containers[1] : null;
    }

    /// <summary>
    /// A new object has no group yet. Only its container's group is cleared, when that container is
    /// not a sheet or segment, so the container is redrawn including the new child. A null argument
    /// throws.
    /// </summary>
    public void ObjectAdded(IGraphicalObject argObj)
    {
        var info = DrawObjectInfo.GetObjectInfo(null, argObj.GetState_GraphicalContainer());

        var containerObjId = info?.ObjectId ?? TObjectId.eSheet;
        if (containerObjId != TObjectId.eSheet && containerObjId != TObjectId.eSegment)
        {
            var uniqueId = info.GetUniqueIdentifier(context);
            context.Graphics.ClearGroup("DocumentMainGroup", uniqueId);
        }

        hasChanges = true;
    }

    public void ObjectDeleted(IGraphicalObject argObj)
    {
        var info = DrawObjectInfo.GetObjectInfo(null, argObj);

        var uniqueId = info.GetUniqueIdentifier(context);
        // The group is deleted rather than cleared so the removed object leaves no empty entry
        // behind. Object groups are direct children of DocumentItemsGroup, which is found at any
        // depth.
        context.Graphics.DeleteGroup("DocumentItemsGroup", uniqueId, false);
        hasChanges = true;

        if (CanHaveTransparentBack(info))
        {
            context.Graphics.ClearGroup("TransparentBackGroup", info.GetTransparentBackId(context));
        }

        if (context.Graphics.HasGroup("DocumentMainGroup", "SelectionGroup", false))
        {
            context.Graphics.ClearGroup("DocumentMainGroup", "SelectionGroup");
        }
    }

    /// <summary>
    /// Draws the marker only when all of these hold: the object is a junction, the preference is
    /// on, its document is a sheet, a wire connection exists at its location, that connection joins
    /// at least three objects, and it is manual.
    /// </summary>
    public void DrawSelectedManualJunctionConnectionStatus(IGraphicalObject argObj)
    {
        if (argObj is not IJunction junction)
        {
            return;
        }

        if (!context.Preferences.Get_ManualJunctionsDisplay())
        {
            return;
        }

        var document = argObj.GetOwnerDocumentExt() as ISheet;
        if (document == null)
        {
            return;
        }

        var xy = junction.GetState_Location();
        var connection = document.GetState_WireConnections().GetConnectionAt(xy);
        if (connection == null)
        {
            return;
        }

        if (connection.GetState_ObjectsCount() < 3)
        {
            return;
        }

        if (!connection.GetState_IsManualJunction())
        {
            return;
        }

        // The radius is one more than the configured junction size. Fill and outline share one
        // colour because brush style 0 fills with the pen colour.
        var r = SchematicConstants.JunctionSize[context.Preferences.Get_ManualJunctionsSize()] + 1;
        var color = context.Preferences.Get_ManualJunctionsColor();
        DrawColoredCircle(xy.X, xy.Y, r, TPenStyle.psSolid, 0, color, color, 0);
    }

    public void ClearTempGroups(bool argInverted, bool argCursor, bool argOverlay)
    {
        InternalClearTempGroups(argInverted, argCursor, argOverlay);
    }

    /// <summary>
    /// The tree is cleared and hasChanges is forced, so Export_ToScreen_Show redraws fully for the
    /// file. The output size is the world extent of the view passed through ApplyZoom. Afterwards,
    /// the tree is cleared again and hasChanges is set, so the next screen paint rebuilds from
    /// scratch.
    /// </summary>
    public void Export_ToSvg(IGraphicalObject argGrafObject, string argFileName)
    {
        context.Graphics.ClearGroup(string.Empty, string.Empty);
        hasChanges = true;

        Export_ToScreen_Show(
            argGrafObject,
            false,
            false,
            false);

        double w = Utils.MathAbs(context.Settings.VirtualRect.Right -
                                 context.Settings.VirtualRect.Left);
        double h = Utils.MathAbs(context.Settings.VirtualRect.Top - context.Settings.VirtualRect.Bottom);
        w = context.Settings.DefaultDrawTransform.ApplyZoom(w);
        h = context.Settings.DefaultDrawTransform.ApplyZoom(h);

        var svg = new SvgGraphics(argFileName, (float)w, (float)h, argGrafObject.GetState_UniqueId());
        PresentToGraphics(svg);

        context.Graphics.ClearGroup(string.Empty, string.Empty);
        hasChanges = true;
    }

    public void Export_ToMvSvg(IGraphicalObject argGrafObject, string argFileName)
    {
        // The multi-variant flag is set from the project context before the SVG path runs, so the
        // drawing code sees it during the redraw.
        context.Settings.IsMultiVariantExport = context.ProjectContext.InitForMultiVariants(argGrafObject as ISchDocument);
        Export_ToSvg(argGrafObject, argFileName);
    }

    /// <summary>
    /// Follows the same clear, redraw, present and clear sequence as Export_ToSvg, but renders
    /// through GDI into a bitmap.
    /// </summary>
    public void Export_ToPng(IGraphicalObject argGrafObject, string argFileName)
    {
        context.Graphics.ClearGroup(string.Empty, string.Empty);
        hasChanges = true;

        Export_ToScreen_Show(
            argGrafObject,
            false,
            false,
            false);

        // The pixel size is the world extent times zoom, truncated; for example, 4000 times 0.2
        // gives 800. A zero width or height makes the Bitmap constructor throw ArgumentException.
        var w = (int)(Utils.MathAbs(context.Settings.VirtualRect.Right -
                                    context.Settings.VirtualRect.Left) *
                      context.Settings.ZoomFactor);

        var h = (int)(Utils.MathAbs(context.Settings.VirtualRect.Top - context.Settings.VirtualRect.Bottom) *
                      context.Settings.ZoomFactor);

        using (var bitmap = new Bitmap(w, h))
        {
            using (var gr = Graphics.FromImage(bitmap))
            {
                context.Graphics.ClearCache();
                using (var gdi = new GdiGraphics(gr))
                {
                    PresentToGraphics(gdi);
                    context.Graphics.ClearCache();
                }
            }

            bitmap.Save(argFileName, ImageFormat.Png);
        }

        context.Graphics.ClearGroup(string.Empty, string.Empty);
        hasChanges = true;
    }

    public bool GetState_DrawComments()
    {
        return context.Settings.DrawComments;
    }

    public void SetState_DrawComments(bool argValue)
    {
        context.Settings.DrawComments = argValue;
    }


    public bool GetState_DrawWorkspace()
    {
        return context.Settings.DrawWorkspace;
    }

    public void SetState_DrawWorkspace(bool value)
    {
        context.Settings.DrawWorkspace = value;
    }

    /// <summary>
    /// Replays the current tree into a recorder and returns the operation list it collected. The
    /// list is read inside the using block, before the recorder is disposed.
    /// </summary>
    public IGeometryOperationList ExportGeometry()
    {
        context.Graphics.ClearCache();
        using (var objExport = new ObjectExportGraphics())
        {
            PresentToGraphics(objExport);
            context.Graphics.ClearCache();
            return objExport.GetOperationList();
        }
    }

    /// <summary>
    /// Delegates to Dispose, so it also suppresses finalization.
    /// </summary>
    public void DoDispose()
    {
        Dispose();
    }
}
