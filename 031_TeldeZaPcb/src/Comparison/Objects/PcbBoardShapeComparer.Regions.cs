/*
 * Compares the board regions of two board outlines: each side's regions are read from its board,
 * paired by a list matcher using the region comparer's matching methods, and each pair's result is
 * added to the collection difference under "Items".
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Matching;
using TeldeZa.Helpers;

namespace TeldeZa.Pcb.Comparison.Objects;

internal partial class PcbBoardShapeComparer<TObj>
{
    /// <summary>
    /// Same pattern as split lines, over the board regions of each outline's board.
    /// </summary>
    private void GetBoardRegionDifferences(TObj obj1, TObj obj2, ref CollectionPropertyDifference subDifferences)
    {
        // One comparer instance supplies both the matching methods and the per-pair comparison.
        var regionComparer = new PcbBoardRegionComparer<RT_PCB.IPCB_BoardRegion>(Parent, Context);
        var boardRegionsMatcher = new ObjectListsMatcher<RT_PCB.IPCB_BoardRegion>(
            regionComparer.MatchingMethodsProvider
        );
        // A null outline on either side supplies null instead of reading a board.
        var boardRegionsMatches = boardRegionsMatcher.Match(
            obj1 != null ? EdpHelper.GetBoardRegions(obj1.GetState_Board()) : null,
            obj2 != null ? EdpHelper.GetBoardRegions(obj2.GetState_Board()) : null
        );

        foreach (var matchedRegions in boardRegionsMatches)
        {
            AddCollectionPropertyDifference(
                ref subDifferences,
                ((IObjectComparer)regionComparer).Compare(matchedRegions.Obj1, matchedRegions.Obj2),
                "Items"
            );
        }
    }
}
