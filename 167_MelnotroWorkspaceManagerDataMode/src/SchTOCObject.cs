/*
 * Adds schematic entries to a table-of-contents tree by finding the generated page that shows a
 * given schematic document. Both Create overloads start from the shared defaults and match the
 * document's schematic unique key against each GeneratedPage's UniqueKey. They then append a
 * tocSch child to the parent and return that new node. The richer overload also maps an object's
 * bounding and highlight rectangles from sheet coordinates through window and viewport space into
 * flipped meta-page coordinates, so the entry can point at a spot on the page.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using System;
using RT_Workspace;
using rt_basic;
using RT_Outputs;

internal class SchTOCObject : TOCCreatorBase
{
    /// <summary>
    /// Page-only variant: rectangles and highlight key stay empty, and the page index is the first
    /// page whose key matches, or 0 when none matches or the document is null.
    /// </summary>
    public static ITOCNode Create(ITOCNode aParent, string aName, IDocument aDocument,
        ConnectiveList aPages, bool aIsComponent)
    {
        InitDefaultValues(out var boundingRect, out var highlightRect, out var highlightKey,
            out var pageIndex, out _);

        if (aDocument is not null)
        {
            var docUniqueKey = Core.RtOutputsUtils.GetSchUniqueKey(aDocument);
            // aPages must hold GeneratedPage items, because the cast throws for any other type.
            for (int i = 0, iMax = aPages.Count; i < iMax; i++)
            {
                var page = (GeneratedPage)aPages[i];
                if (string.Equals(docUniqueKey, page.UniqueKey))
                {
                    pageIndex = i;
                    break;
                }
            }
        }

        var childIndex = aParent.AddChild(aName, boundingRect, highlightRect,
            highlightKey, pageIndex, aIsComponent,
            TTOCObjectKind.tocSch);

        return aParent.GetState_Children(childIndex);
    }

    public static ITOCNode Create(ITOCNode aParent, string aName, TRect aBoundingRectangle,
        IDocument aDocument, ConnectiveList aPages, int aZoomFactor,
        TRect aHighlightRect, string aHighlightKey, bool aIsComponent)
    {
        InitDefaultValues(out var boundingRect, out var highlightRect, out var highlightKey, out var pageIndex,
            out var isComponent);

        isComponent = aIsComponent;
        if (aDocument is not null)
        {
            // Sheet extent in document coordinates with Y pointing up: Top is the sheet height and
            // Bottom is 0.
            var docRect = new TRect
            {
                Left = 0, Top = (int)aDocument.DM_SheetSizey(), Right = (int)aDocument.DM_SheetSizeX(), Bottom = 0
            };

            // The same extent converted to mils and truncated to whole numbers.
            var sheetBoundingRect = new TRect
            {
                Left = 0,
                Top = (int)Math.Truncate(EDP.RtSchUtils.CoordToMils(docRect.Top)),
                Right = (int)Math.Truncate(EDP.RtSchUtils.CoordToMils(docRect.Right)),
                Bottom = 0
            };


            var docUniqueKey = Core.RtOutputsUtils.GetSchUniqueKey(aDocument);
            for (int i = 0, iMax = aPages.Count; i < iMax; i++)
            {
                var page = (GeneratedPage)aPages[i];
                if (!string.Equals(docUniqueKey, page.UniqueKey))
                {
                    continue;
                }

                var metaPageWindowRect = new TRect
                {
                    Left = 0, Top = (int)page.WindowHeight, Right = (int)page.WindowWidth, Bottom = 0
                };

                PublishUtils.FlipYAxisRect(
                    PublishUtils.WindowRectToViewPortRect(sheetBoundingRect, metaPageWindowRect, page.ViewPort),
                    (uint)page.MaxYExtent);

                var bounds = PublishUtils.WindowRectToViewPortRect(
                    PublishUtils.BoundingRectToWindowRect(aBoundingRectangle, docRect, sheetBoundingRect),
                    metaPageWindowRect,
                    page.ViewPort);

                var metaPageRect = PublishUtils.FlipYAxisRect(page.ViewPort, (uint)page.MaxYExtent);

                // Several pages can share one document key; a page is accepted only if the centre
                // of the mapped bounds lies inside its viewport, otherwise the search moves on to
                // the next page with that key.
                if (!PublishUtils.PointInRectangle(PublishUtils.GetRectMidPoint(bounds),
                    page.ViewPort))
                {
                    continue;
                }

                // Flips Y using the page's MaxYExtent, then maps the viewport rectangle into the
                // meta-page rectangle.
                boundingRect = PublishUtils.FlippedViewPortRectToMetaPageRect(
                    PublishUtils.FlipYAxisRect(bounds, (uint)page.MaxYExtent),
                    metaPageRect);

                // Zooms relative to a rectangle with the meta page's width and height placed at
                // the origin.
                boundingRect = PublishUtils.ZoomRectangle(boundingRect, aZoomFactor,
                    new TRect
                    {
                        Left = 0,
                        Top = 0,
                        Right = metaPageRect.Right - metaPageRect.Left,
                        Bottom = metaPageRect.Bottom - metaPageRect.Top
                    });

                highlightKey = aHighlightKey;
                // The highlight rectangle goes through the same chain as the bounds but is not
                // zoomed.
                highlightRect = PublishUtils.FlippedViewPortRectToMetaPageRect(
                    PublishUtils.FlipYAxisRect(
                        PublishUtils.WindowRectToViewPortRect(
                            PublishUtils.BoundingRectToWindowRect(aHighlightRect, docRect, sheetBoundingRect),
                            metaPageWindowRect, page.ViewPort),
                        (uint)page.MaxYExtent),
                    metaPageRect);

                // If no page is accepted, the node keeps default rectangles, an empty key and page
                // index 0, but it still carries aIsComponent.
                pageIndex = i;
                break;
            }
        }

        var childIndex = aParent.AddChild(aName, boundingRect, highlightRect,
            highlightKey, pageIndex, isComponent,
            TTOCObjectKind.tocSch);

        return aParent.GetState_Children(childIndex);
    }
}
