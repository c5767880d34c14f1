/*
 * Draws the page's background, border and grid, and finds or creates geometry groups named after
 * document items. There are two output paths. One puts the background and the grid into separate
 * "BackgroundGroup" and "GridGroup" child groups of a geometry group context. The other draws both
 * straight onto one WPF DrawingContext through a screen wrapper. In both paths DrawPageBody runs
 * before DrawGrid, so on a single surface the grid lines are laid over the page fill. Item groups
 * are keyed by the drawing id of the nearest selectable ancestor, and they are tagged with that
 * ancestor's logical id when it has one.
 */
using System.Globalization;
using System.Numerics;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SdDrawing.UI.Rendering.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Interfaces;
using Melnotro.Designer.SystemDesign.Implementation.Rendering.GeometryMaker;
using Melnotro.Designer.SystemDesign.Interfaces.GraphicalObjects;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.GeometryMaker;
using Melnotro.GeometryMaker.GeometryItem;
using Melnotro.GeometryMaker.Implementation;
using Melnotro.IdentityKeys.Providers;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page;


namespace Melnotro.Designer.SystemDesign.Implementation.Extensions;

/// <summary>
/// helper static class for scenarios where the Web Viewer has a specific implementation.
/// </summary>
public static class A365WebViewerSpecific
{
    public const string DocumentMainGroupId = "DocumentMainGroup";
    public const string BackgroundGroupId = "BackgroundGroup";
    public const string GridGroupId = "GridGroup";
    public const string ZoneGroupId = "ZoneGroup";
    
    private static readonly Color BorderLineColor = Colors.Black;
    private static readonly Color PageBackgroundColor = Colors.White;
    private const string LogicalIdParameterName = "logical-id";
    private const float BorderLineWidth = 0.5f;
    private const float GridLineWidth = 0.25f;
    
    public static GeometryItemsGroup FindOrCreateGroup(this IGeometryGroupContext context, string id, out IGeometryGroupContext groupContext)
    {
        // The group is looked up before it is added, so repeated calls with the same id share one
        // child group instead of creating duplicates.
        GeometryItemsGroup group = (context.Group.FindGroup(id) ?? context.Group.AddGroup(id));
        // A fresh context is built on every call, and it carries the parent's world transform and
        // geometry maker into the child group.
        groupContext = new GeometryGroupContext(group, context.WorldTransform, context.GeometryMaker);
        return group;
    }

    public static GeometryItemsGroup FindOrCreateGroup(this IGeometryGroupContext context, DrawingDocumentItem item, out IGeometryGroupContext groupContext)
    {
        // Both ids are null when no ancestor of the item, the item included, is one of the
        // selectable kinds.
        GetSelectableIdentifiers(item, out int? logicalId, out int? drawingId);
        string logicalIdString = logicalId?.ToString(CultureInfo.InvariantCulture);
        // Without a selectable ancestor the group is named after the item's own Id. Invariant
        // culture keeps the digits free of culture-specific formatting.
        string drawingIdString = (drawingId ?? item.Id).ToString(CultureInfo.InvariantCulture);
        GeometryItemsGroup group = FindOrCreateGroup(context, drawingIdString, out groupContext);
        // The logical-id parameter is only written when a logical id exists, so a reused group
        // keeps whatever value it already had.
        if (logicalIdString != null)
        {
            group.SetExtendedParameter(LogicalIdParameterName, logicalIdString);
        }
        return group;
    }

    public static void DrawPageAppearance(IGeometryGroupContext context, DrawingDocumentPage page, bool transparentBackground, Melnotro.Infrastructure.Composition.IComponentCompositionService componentService)
    {
        var textCachingService = componentService.Resolve<ITextCachingService>();
        // Background is created before Grid, so on a first call the two child groups are added in
        // that order.
        FindOrCreateGroup(context, BackgroundGroupId, out IGeometryGroupContext contextBackground);
        DrawPageBody(new GeometryGroupContextWrapper(contextBackground, textCachingService, false), page, transparentBackground);
        FindOrCreateGroup(context, GridGroupId, out IGeometryGroupContext contextGrid);
        DrawGrid(new GeometryGroupContextWrapper(contextGrid, textCachingService, false), page);
    }

    public static void DrawPageAppearance(System.Windows.Media.DrawingContext context, DrawingDocumentPage page, bool transparentBackground, Melnotro.Infrastructure.Composition.IComponentCompositionService componentService)
    {
        var resourcesService = componentService.Resolve<IGraphicResourcesService>();
        var textCachingService = componentService.Resolve<ITextCachingService>();
        var wrapper = new Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext.ScreenDrawingContextWrapper(context, resourcesService, textCachingService);
        DrawPageBody(wrapper, page, transparentBackground);
        DrawGrid(wrapper, page);
    }

    private static void DrawPageBody(Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext.DrawingContextWrapper context, DrawingDocumentPage page, bool transparentBackground)
    {
        // The body rectangle covers the whole sheet from the origin and ignores the margins,
        // unlike the grid.
        var pageSize = page.SheetProperties.Size;
        var pageRequisites = new Rect(0, 0, pageSize.Width, pageSize.Height);

        var borderLineStyle = new Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles.LineStyle()
        {
            Color = BorderLineColor,
            Thickness = BorderLineWidth,
        };

        // A transparent background passes a null fill, so only the border outline is drawn.
        var fillStyle = !transparentBackground
            ? new FillStyle()
            {
                Color = PageBackgroundColor,
            }
            : null;

        context.DrawRectangle(pageRequisites, borderLineStyle, fillStyle);
    }

    private static void DrawGrid(Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext.DrawingContextWrapper context, DrawingDocumentPage page)
    {
        DrawingDocumentOptions docOptions = page.Document.DocumentOptions;
        var gridStep = docOptions.GridSize;

        var gridLineStyle = new Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles.LineStyle()
        {
            Color = docOptions.GridColor,
            Thickness = GridLineWidth,
        };

        var pageProperties = page.SheetProperties;
        // The grid area is the sheet minus its four margins.
        var pageRequisites = new Rect(pageProperties.Margin.Left, pageProperties.Margin.Top,
            pageProperties.Size.Width - pageProperties.Margin.Left - pageProperties.Margin.Right,
            pageProperties.Size.Height - pageProperties.Margin.Top - pageProperties.Margin.Bottom);
        // Counting starts at 1 and stops at the right edge, so no line falls on either margin
        // edge. For example, with Left 10, Right 110 and step 25, lines are drawn at 35, 60 and
        // 85, and 110 ends the loop.
        for (var i = 1; ; i++)
        {
            var x = pageRequisites.Left + i * gridStep;
            if (x >= pageRequisites.Right)
                break;

            context.DrawLine(new Point((float)x, (float)pageRequisites.Top), new Point((float)x, (float)pageRequisites.Bottom), gridLineStyle);
        }

        // Horizontal lines follow the same rule between Top and Bottom.
        for (var k = 1; ; k++)
        {
            var y = pageRequisites.Top + k * gridStep;
            if (y >= pageRequisites.Bottom)
                break;

            context.DrawLine(new Point((float)pageRequisites.Left, (float)y), new Point((float)pageRequisites.Right, (float)y), gridLineStyle);
        }
    }

    /// <summary>
    /// Walks up the Parent chain until it reaches a module, virtual module, placeable component,
    /// connection group or module entry. Reaching a null parent yields null for both ids.
    /// </summary>
    private static void GetSelectableIdentifiers(DrawingDocumentItem item, out int? logicalId, out int? drawingId)
    {
        if (item is null)
        {
            logicalId = null;
            drawingId = null;
            return;
        }

        if (item is ModuleDocumentItem or VirtualModuleDocumentItem or PlaceableComponentDocumentItem or ConnectionGroupDrawingDocumentItem or ModuleEntryDocumentItem)
        {
            // A connection group takes its logical id from its logical connection. The other
            // selectable kinds take it from ILogicalDataHolder when they implement it.
            if (item is ConnectionGroupDrawingDocumentItem connectionGroup)
            {
                logicalId = connectionGroup.LogicalConnection?.Id;
            }
            else if (item is ILogicalDataHolder holder)
            {
                logicalId = holder.LogicalObject?.Id;
            }
            else
            {
                logicalId = null;
            }
            drawingId = item.Id;
            return;
        }
        // Items that are not selectable report the identifiers of their nearest selectable
        // ancestor.
        GetSelectableIdentifiers(item.Parent, out logicalId, out drawingId);
    }
}
