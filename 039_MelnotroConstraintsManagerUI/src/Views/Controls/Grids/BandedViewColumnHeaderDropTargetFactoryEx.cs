/*
 * Keeps the sort order of sortable bands matched to where a dragged band lands in a banded grid.
 * The factory gives the header panel a drop target of the derived type. When a
 * SortableGridControlBand is dropped, the base move runs first. Its BandSortIndex is then swapped
 * step by step along the bands ordered by that index, until it sits beside the nearest visible
 * band in the direction it moved. Drops of anything else go to the base move unchanged.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.Native;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.Grids;

//BandedViewColumnHeaderDropTargetFactoryEx is class for correct replacing column with column band
// when column have type super header
public class BandedViewColumnHeaderDropTargetFactoryEx : BandedViewBandHeaderDropTargetFactory
{
    protected override DevExpress.Xpf.Core.IDropTarget CreateDropTargetCore(Panel panel)
    {
        return new BandedViewBandHeadersDropTargetEx(panel, base.FixedStyle);
    }
}

// BandedViewBandHeadersDropTargetEx is class for correct replacing column with column band
// when column settings not have type super header
public class BandedViewBandHeadersDropTargetEx : BandedViewBandHeadersDropTarget
{
    public BandedViewBandHeadersDropTargetEx(Panel panel, FixedStyle fixedStyle) : base(panel, fixedStyle)
    {
    }

    protected override void MoveBandColumn(BaseColumn sourceColumn, BaseGridHeader targetHeader, Point point,
        HeaderPresenterType moveFrom, bool useLegacyColumnVisibleIndexes)
    {
        if (sourceColumn is SortableGridControlBand sortableBand && this.Grid is GridControl con)
        {
            // VisibleIndex is read before and after the base move, and comparing the two gives the
            // drag direction.
            var startVisibleIndex = sourceColumn.VisibleIndex;
            base.MoveBandColumn(sourceColumn, targetHeader, point, moveFrom, useLegacyColumnVisibleIndexes);
            var endDestinationIndex = sourceColumn.VisibleIndex;
            var bands = con.Bands.OfType<SortableGridControlBand>().OrderBy(x => x.BandSortIndex).ToArray();
            if (startVisibleIndex > endDestinationIndex)
            {
                var needDestinationBand = GetNearestColumnBand(bands, sortableBand, false);
                // Walking from the source down the order, each swap moves it one place lower and
                // stops short of the destination, leaving it just after that band. With A0 B1 C2
                // D3 and D dropped at visible index 1 next to A at 0, the swaps give A0 D1 B2 C3.
                // The first element is the source itself, so its swap changes nothing. With no
                // destination, the source reaches the lowest index.
                foreach (var child in bands.Reverse().SkipWhile(x => x != sortableBand))
                {
                    if (child == needDestinationBand)
                    {
                        break;
                    }

                    SwapIndexes(sortableBand, child);
                }
            }
            else
            {
                var needDestinationBand = GetNearestColumnBand(bands, sortableBand, true);
                // This mirrors the leftward case: the source rises until it sits just before the
                // nearest visible band to its right.
                foreach (var child in bands.SkipWhile(x => x != sortableBand))
                {
                    if (child == needDestinationBand)
                    {
                        break;
                    }
                    SwapIndexes(sortableBand, child);
                }
            }
        }
        else
        {
            base.MoveBandColumn(sourceColumn, targetHeader, point, moveFrom, useLegacyColumnVisibleIndexes);
        }
    }

    private void SwapIndexes(SortableGridControlBand source, SortableGridControlBand destination)
    {
        var sourceIndex = source.BandSortIndex;
        source.BandSortIndex = destination.BandSortIndex;
        destination.BandSortIndex = sourceIndex;
    }

    private SortableGridControlBand GetNearestColumnBand(SortableGridControlBand[] bandsCollection,
        SortableGridControlBand startColumn, bool isForwardDirection)
    {
        // Searches outward from the start band's visible index, one index at a time, for another
        // visible band, and the forward search stops below the number of bands. If none is found,
        // it returns a visible band sharing the start index, or null.
        var visibleColumns = bandsCollection.Where(x => x != startColumn).Where(x => x.Visible).ToArray();
        var startIndex = startColumn.VisibleIndex;
        if (isForwardDirection)
        {
            for (var currentIndex = startIndex + 1; currentIndex < bandsCollection.Length; currentIndex++)
            {
                var nearColumn = visibleColumns.FirstOrDefault(x => x.VisibleIndex == currentIndex);
                if (nearColumn != null)
                {
                    return nearColumn;
                }
            }
        }
        else
        {
            for (var currentIndex = startIndex - 1; currentIndex >= 0; currentIndex--)
            {
                var nearColumn = visibleColumns.FirstOrDefault(x => x.VisibleIndex == currentIndex);
                if (nearColumn != null)
                {
                    return nearColumn;
                }
            }
        }

        return visibleColumns.FirstOrDefault(x => x.VisibleIndex == startIndex);
    }
}
