/*
 * Adds bill-of-materials entries to a table-of-contents tree, either with default placement or
 * placed on the generated page that shows them. The placed form maps the entry's rectangle from
 * BOM worksheet coordinates through each page's window-to-viewport transform. It then picks the
 * first page whose viewport holds the rectangle's midpoint and stores the rectangle in meta page
 * coordinates, along with that page's index. Both forms return the child node that AddChild
 * created.
 */
using DelphiObjects_Interfaces;
using RT_Outputs;
using RT_Workspace;


namespace Melnotro.WorkspaceManager.DataModel
{
    class BomTOCObject : TOCCreatorBase
    {
        public static ITOCNode Create(ITOCNode aParent, string aName)
        {
            rt_basic.TRect aBoundingRectangle, aHighlightRect;
            string aHighlightKey;
            int aPrintOutIndex;
            bool aIsComponent;
            InitDefaultValues(out aBoundingRectangle, out aHighlightRect, out aHighlightKey, out aPrintOutIndex, out aIsComponent);
            int aIndex = aParent.AddChild(aName, aBoundingRectangle, aHighlightRect, aHighlightKey, aPrintOutIndex,
               aIsComponent, TTOCObjectKind.tocBom);
            return aParent.GetState_Children(aIndex);
        }

        public static ITOCNode Create(ITOCNode aParent, string aName, rt_basic.TRect aBoundingRectangle,
           IBomReader aBomWorksheet, ConnectiveList aPages, int aZoomFactor, rt_basic.TRect aHighlightRect,
           string aHighlightKey, bool aIsComponent)
        {
            // Starting from the defaults means that, when no page matches, the node is still added
            // with default placement; only the component flag is always taken from the caller.
            rt_basic.TRect lBoundingRectangle, lHighlightRect;
            string lHighlightKey;
            int lPrintOutIndex;
            bool lIsComponent;

            // Edges count as inside.
            bool aPointInRectangle(Basic.TPoint aPoint, rt_basic.TRect aRectangle)
            {
                return aPoint.X >= aRectangle.Left && aPoint.X <= aRectangle.Right && aPoint.Y >= aRectangle.Top &&
                       aPoint.Y <= aRectangle.Bottom;
            }

           InitDefaultValues(out lBoundingRectangle, out lHighlightRect, out lHighlightKey, out lPrintOutIndex,
              out lIsComponent);
            lIsComponent = aIsComponent;

           rt_basic.TRect bomRect = new rt_basic.TRect{
              Left = 0,
              Top = 0,
              Right = aBomWorksheet.GetPixelWidth(),
              Bottom = aBomWorksheet.GetPixelHeight()};

           for (int i = 0, count = aPages.Count; i < count; i++)
            {
                GeneratedPage lPage = (GeneratedPage) aPages[i];
                // Each page's window spans WindowWidth by WindowHeight from the origin, and
                // aBoundingRectangle is mapped as a rectangle in that window.
                rt_basic.TRect worksheetRect = new rt_basic.TRect
                                  {
                                      Left = 0,
                                      Top = 0,
                                      Right = (int)lPage.WindowWidth,
                                      Bottom = (int)lPage.WindowHeight
                                  };

                PublishUtils.WindowRectToViewPortRect(bomRect, worksheetRect, lPage.ViewPort);
                rt_basic.TRect lWksRect = PublishUtils.WindowRectToViewPortRect(aBoundingRectangle, worksheetRect,
                    lPage.ViewPort);
                // The midpoint test puts an entry that crosses a page boundary on the page holding
                // its centre.
                if (aPointInRectangle(PublishUtils.GetRectMidPoint(lWksRect), lPage.ViewPort))
                {
                    lBoundingRectangle = PublishUtils.FlippedViewPortRectToMetaPageRect(lWksRect, lPage.ViewPort);
                    // Zooming is relative to the viewport's width and height with the origin at
                    // 0,0; the highlight rectangle below is mapped the same way but not zoomed.
                    lBoundingRectangle = PublishUtils.ZoomRectangle(lBoundingRectangle, aZoomFactor,
                        new rt_basic.TRect()
                        {
                            Left = 0,
                            Top = 0,
                            Right = (lPage.ViewPort.Right - lPage.ViewPort.Left),
                            Bottom = (lPage.ViewPort.Bottom - lPage.ViewPort.Top)
                        });
                    lHighlightKey = aHighlightKey;
                    rt_basic.TRect lHRect = PublishUtils.WindowRectToViewPortRect(aHighlightRect, worksheetRect,
                        lPage.ViewPort);
                    lHighlightRect = PublishUtils.FlippedViewPortRectToMetaPageRect(lHRect, lPage.ViewPort);
                    // The stored print-out index is the page's position in aPages.
                    lPrintOutIndex = i;
                    break;
                }
            }

            int lIndex = aParent.AddChild(aName, lBoundingRectangle, lHighlightRect, lHighlightKey,
                lPrintOutIndex, lIsComponent, TTOCObjectKind.tocBom);
            return aParent.GetState_Children(lIndex);
        }
    }
}
