/*
 * Adds PCB entries to a table-of-contents tree at three levels of placement: defaults only, a page
 * chosen by print-out index, or a page plus bounding and highlight rectangles mapped from board
 * coordinates into that page's meta page coordinates. Pages are matched by comparing the print-out
 * index as text with each GeneratedPage's UniqueKey, and the stored index is the matching page's
 * position in aPages. The rectangle form is split so that AddChildNode returns the new child's
 * index while Create returns the node itself.
 */
using System;
using Melnotro.WorkspaceManager.Core;
using RT_Outputs;
using EDP;
using RT_Root;
using RT_Workspace;
using Basic;


namespace Melnotro.WorkspaceManager.DataModel
{
    class PCBTOCObject : TOCCreatorBase
    {
        public static ITOCNode Create(ITOCNode aParent, string aName)
        {
            rt_basic.TRect aBoundingRectangle, aHighlightRect;
            string aHighlightKey;
            int aPrintOutIndex;
            bool aIsComponent;
            InitDefaultValues(out aBoundingRectangle, out aHighlightRect, out aHighlightKey, out aPrintOutIndex, out aIsComponent);
            int aIndex = aParent.AddChild(aName, aBoundingRectangle, aHighlightRect, aHighlightKey, aPrintOutIndex,
               aIsComponent, TTOCObjectKind.tocPCB);
            return aParent.GetState_Children(aIndex);
        }


        /// <summary>
        /// Places the entry on the first page whose UniqueKey equals aPrintOutIndex in text form,
        /// e.g. 2 matches the key "2". With no match, the print-out index from InitDefaultValues
        /// stays.
        /// </summary>
        public static ITOCNode Create(ITOCNode aParent, string aName, int aPrintOutIndex, ConnectiveList aPages, bool aIsComponent)
        {
            rt_basic.TRect aBoundingRectangle, aHighlightRect;
            string aHighlightKey;
            int aPrintOutParentIndex;
            bool lIsComponent;
            InitDefaultValues(out aBoundingRectangle, out aHighlightRect, out aHighlightKey, out aPrintOutParentIndex, out lIsComponent);
            lIsComponent = aIsComponent;

            for (int i = 0, count = aPages.Count; i < count; i++)
            {
                GeneratedPage lPage = (GeneratedPage)aPages[i];
                if (String.Equals(aPrintOutIndex.ToString(), lPage.UniqueKey))
                {
                    aPrintOutParentIndex = i;
                    break;
                }
            }
            int index = aParent.AddChild(aName, aBoundingRectangle, aHighlightRect, aHighlightKey, aPrintOutParentIndex,
               lIsComponent, TTOCObjectKind.tocPCB);
            return aParent.GetState_Children(index);
        }

        public static ITOCNode Create(ITOCNode aParent, string aName,
           TCoordRect aBoundingRectangle, IDocument aDocument, int aPrintOutIndex, ConnectiveList aPages, int aZoomFactor,
           TCoordRect aHighlightRect, string aHighlightKey, bool aIsComponent)
        {
           int index = AddChildNode(aParent, aName, aBoundingRectangle, aDocument, aPrintOutIndex, aPages, aZoomFactor,
              aHighlightRect, aHighlightKey, aIsComponent);
            return aParent.GetState_Children(index);
        }

        /// <summary>
        /// Returns the index that AddChild assigns to the new child under aParent.
        /// </summary>
        public static int AddChildNode(ITOCNode aParent, string aName,
            TCoordRect aBoundingRectangle, IDocument aDocument, int aPrintOutIndex, ConnectiveList aPages, int aZoomFactor,
            TCoordRect aHighlightRect, string aHighlightKey, bool aIsComponent)
        {
            rt_basic.TRect aHighlightRect_;
            string aHighlightKey_;
            int aPrintOutParentIndex;
            bool aIsComponent_;

            InitDefaultValues(out rt_basic.TRect aBoundingRectangle_, out aHighlightRect_, out aHighlightKey_, out aPrintOutParentIndex, out aIsComponent_);
            aIsComponent_ = aIsComponent;

            DocumentPCBEntity lDocumentEntity = null;
            // Geometry is computed only for a document that is not a DDM object and has a PCB
            // entity; otherwise the node gets the default rectangles, key and index.
            if (!aDocument.DM_IsDDMObject())
            {
                lDocumentEntity = (DocumentPCBEntity)(aDocument != null ? Adapters.ToClass<Connective>((IDMObject)aDocument) : null).PCBEntity;
            }

            if (lDocumentEntity != null)
            {
                for (int i = 0, count = aPages.Count; i < count; i++)
                {
                    GeneratedPage lPage = (GeneratedPage)aPages[i];
                    if (String.Equals(aPrintOutIndex.ToString(), lPage.UniqueKey))
                    {
                        // The document's bounding rectangle and the entry's rectangle are both
                        // shifted by the page's board offset so they share an origin; e.g. an
                        // entry Left of 5000 with an offset X of 1000 becomes 4000.
                        rt_basic.TRect lDocumentRect = PublishUtils.SubtractOffset(PublishUtils.CoordRectToRect(lDocumentEntity.BoundingRectangle), lPage.BoardOffSet);

                        TCoordRect aTempRect = default(TCoordRect);

                        aTempRect.Left = aBoundingRectangle.Left - lPage.BoardOffSet.X;
                        aTempRect.Right = aBoundingRectangle.Right - lPage.BoardOffSet.X;
                        aTempRect.Top = aBoundingRectangle.Top - lPage.BoardOffSet.Y;
                        aTempRect.Bottom = aBoundingRectangle.Bottom - lPage.BoardOffSet.Y;

                        rt_basic.TRect aDocumentRect = default(rt_basic.TRect);

                        // The same document rectangle is also held in mils, truncated to whole
                        // numbers, and BoundingRectToWindowRect receives both forms together with
                        // aTempRect.
                        aDocumentRect.Left = (int)Math.Truncate(EDP.RtSchUtils.CoordToMils(lDocumentRect.Left));
                        aDocumentRect.Right = (int)Math.Truncate(EDP.RtSchUtils.CoordToMils(lDocumentRect.Right));
                        aDocumentRect.Bottom = (int)Math.Truncate(EDP.RtSchUtils.CoordToMils(lDocumentRect.Bottom));
                        aDocumentRect.Top = (int)Math.Truncate(EDP.RtSchUtils.CoordToMils(lDocumentRect.Top));

                        // The display window puts Top at WindowHeight and Bottom at 0, so its Y
                        // axis grows upward.
                        rt_basic.TRect lDisplayWindow = new rt_basic.TRect
                                             {
                                                 Left = 0,
                                                 Bottom = 0,
                                                 Right = (int)lPage.WindowWidth,
                                                 Top = (int)lPage.WindowHeight
                                             };

                        // The page's MaxYExtent, converted to mils and scaled by the
                        // window-to-viewport Y factor, is the height used for every Y flip below.
                        int lMaxYExtent = (int)Math.Truncate(EDP.RtSchUtils.CoordToMils(lPage.MaxYExtent) * PublishUtils.AnisotropicScale(lDisplayWindow, lPage.ViewPort).Y);

                        PublishUtils.FlipYAxisRect(PublishUtils.WindowRectToViewPortRect(aDocumentRect, lDisplayWindow, lPage.ViewPort), (uint)lMaxYExtent);
                        rt_basic.TRect lDocRect = PublishUtils.WindowRectToViewPortRect(PublishUtils.BoundingRectToWindowRect(aTempRect, lDocumentRect, aDocumentRect), lDisplayWindow, lPage.ViewPort);
                        // lRect is the viewport flipped by the same height, and it is the frame
                        // for the meta page conversion, the zoom and the mirroring.
                        rt_basic.TRect lRect = PublishUtils.FlipYAxisRect(lPage.ViewPort, (uint)lMaxYExtent);

                        // Among pages whose key matches, the first one whose viewport holds the
                        // midpoint of the mapped rectangle is used; a key-matching page that fails
                        // the test lets the loop go on.
                        if (PublishUtils.PointInRectangle(PublishUtils.GetRectMidPoint(lDocRect), lPage.ViewPort))
                        {
                            aBoundingRectangle_ = PublishUtils.FlippedViewPortRectToMetaPageRect(PublishUtils.FlipYAxisRect(lDocRect, (uint)lMaxYExtent), lRect);

                            // The zoom works on the flipped viewport's width and height with the
                            // origin at 0,0.
                            aBoundingRectangle_ = PublishUtils.ZoomRectangle(aBoundingRectangle_, aZoomFactor,
                                new rt_basic.TRect
                                    {
                                        Left = 0,
                                        Top = 0,
                                        Right = (lRect.Right - lRect.Left),
                                        Bottom = (lRect.Bottom - lRect.Top)
                                    });

                            bool lMirrorOutput = false;
                            OutputConfig_PCBPrint lOutputConfiguration = lPage.OutputConfiguration as OutputConfig_PCBPrint;
                            // Mirroring is read from the print-out only when the page's
                            // configuration is a PCB print configuration and aPrintOutIndex is
                            // within its print-out count; otherwise no mirroring is applied.
                            if (lOutputConfiguration != null && (aPrintOutIndex >= 0 && aPrintOutIndex < lOutputConfiguration.GetState_PrintOutCount()))
                            {
                                RT_PcbPrint.IPCBPrint_PrintOut lPrintOut = lOutputConfiguration.GetState_PrintOut(aPrintOutIndex);
                                if (lPrintOut != null)
                                {
                                    lMirrorOutput = lPrintOut.GetState_Mirror();
                                }
                            }

                            if (lMirrorOutput)
                            {
                                // Mirroring reflects X across lRect: with lRect Left 0 and Right
                                // 1000, a Left of 100 becomes 900 and a Right of 300 becomes 700.
                                aBoundingRectangle_.Left = lRect.Right - aBoundingRectangle_.Left + lRect.Left;
                                aBoundingRectangle_.Right = lRect.Right - aBoundingRectangle_.Right + lRect.Left;
                            }

                            aHighlightKey_ = aHighlightKey;

                            // The highlight rectangle gets the same offset, mapping, Y flip and
                            // mirroring but no zoom, and aTempRect is reused for it.
                            aTempRect.Left = aHighlightRect.Left - lPage.BoardOffSet.X;
                            aTempRect.Right = aHighlightRect.Right - lPage.BoardOffSet.X;
                            aTempRect.Top = aHighlightRect.Top - lPage.BoardOffSet.Y;
                            aTempRect.Bottom = aHighlightRect.Bottom - lPage.BoardOffSet.Y;

                            rt_basic.TRect lHighLightRect =
                                PublishUtils.FlipYAxisRect(
                                    PublishUtils.WindowRectToViewPortRect(
                                        PublishUtils.BoundingRectToWindowRect(aTempRect, lDocumentRect, aDocumentRect), lDisplayWindow,
                                        lPage.ViewPort), (uint)lMaxYExtent);

                            aHighlightRect_ = PublishUtils.FlippedViewPortRectToMetaPageRect(lHighLightRect, lRect);
                            if (lMirrorOutput)
                            {
                                aHighlightRect_.Left = lRect.Right - aHighlightRect_.Left + lRect.Left;
                                aHighlightRect_.Right = lRect.Right - aHighlightRect_.Right + lRect.Left;
                            }
                            // The stored index is the page's position in aPages, not
                            // aPrintOutIndex.
                            aPrintOutParentIndex = i;
                            break;
                        }
                    }
                }
            }

            // The node is added whether or not a page matched, and the component flag is always
            // the caller's.
            int index = aParent.AddChild(aName, aBoundingRectangle_, aHighlightRect_, aHighlightKey_,
               aPrintOutParentIndex, aIsComponent_, TTOCObjectKind.tocPCB);
            return index;
        }
    }
}
