/*
 * Builds bundle sub-line contents from a layout drawing's non-canvas cable and wire data: one
 * cable content per cable designator, ignoring letter case, followed by one wire content per wire
 * data. Wires are claimed by cable groups in designator order, so a wire listed by several groups
 * lands in the first one only. Alongside the list, Collect returns a map from each wire data id to
 * the cable content that owns it, or, for a wire outside every cable, to that wire's own content.
 */
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Design;
using System.Linq;

namespace Melnotro.Har.Core.UDM.ExtraObjects.Collectors;

public sealed class HarnessBundlesSubLinesContentCollector
{
    private HarnessLayoutDrawing LayoutDrawing { get; }

    public HarnessBundlesSubLinesContentCollector(HarnessLayoutDrawing layoutDrawing)
    {
        LayoutDrawing = layoutDrawing;
    }

    public IReadOnlyList<HarnessBundleSubLineContent> Collect(
        out IReadOnlyDictionary<Layer2Id, HarnessBundleSubLineContent> wireDataIdToSubLineContent)
    {
        List<HarnessBundleSubLineContent> bundleSubLinesContent = new();
        Dictionary<Layer2Id, HarnessBundleSubLineContent> wireDataIdToSubLineContentTemp = new();

        // Case-insensitive keys put cable data whose designators differ only in letter case into
        // one group, and so into one cable content.
        MultiMapFast<string, HarnessCableData> cablesDataByDesignator = new(StringComparer.OrdinalIgnoreCase);

        foreach (HarnessCableData cableData in LayoutDrawing.GetCoreNonCanvasObjectsByType<HarnessCableData>())
        {
            cablesDataByDesignator.Add(cableData.Designator, cableData);
        }

        foreach (string designator in cablesDataByDesignator.Keys.OrderBy(
                     designator => designator, AlphaNumericComparatorFast.Instance))
        {
            // The lookup passed in reads the live map, so later groups skip wires an earlier group
            // already took; if groups W1 and W2 both list wire X and W1 sorts first, X appears
            // only in W1's content.
            HarnessBundleSubCableContent cableContent = CreateSubCableContent(
                cablesDataByDesignator[designator],
                isWireDataAlreadyPartOfAnotherCableFunc: wireDataIdToSubLineContentTemp.ContainsKey);

            bundleSubLinesContent.Add(cableContent);

            foreach (Layer2Id wireDataId in
                     cableContent.SubWiresContent.Select(subCableSubWireContent => subCableSubWireContent.WireData.Id))
            {
                // Mapping this content's wire ids here is also what hides those wires from the
                // groups that follow.
                wireDataIdToSubLineContentTemp.Add(wireDataId, cableContent);
            }
        }

        foreach (HarnessWireData wireData in LayoutDrawing.GetCoreNonCanvasObjectsByType<HarnessWireData>())
        {
            // Every wire data gets a wire content, even one already inside a cable; the flag
            // records that membership, and only wires outside cables are mapped to their own
            // content.
            bool isWidePartOfCable = wireDataIdToSubLineContentTemp.ContainsKey(wireData.Id);
            HarnessBundleSubWireContent wireContent = new HarnessBundleSubWireContent(wireData, isWidePartOfCable);

            bundleSubLinesContent.Add(wireContent);

            if (!isWidePartOfCable)
            {
                wireDataIdToSubLineContentTemp.Add(wireData.Id, wireContent);
            }
        }

        wireDataIdToSubLineContent = wireDataIdToSubLineContentTemp;

        return bundleSubLinesContent;
    }

    private HarnessBundleSubCableContent CreateSubCableContent(
        IEnumerable<HarnessCableData> cablesData,
        Func<Layer2Id, bool> isWireDataAlreadyPartOfAnotherCableFunc)
    {
        // Cables in one group share a designator up to letter case; ordering by designator and
        // then Id keeps their order stable.
        List<HarnessCableData> orderedCablesData = cablesData
            .OrderBy(cableData => cableData.Designator, AlphaNumericComparatorFast.Instance)
            .ThenBy(cableData => cableData.Id).ToList();

        List<HarnessWireData> subWiresData = new();

        foreach (HarnessCableData cableData in orderedCablesData)
        {
            foreach (Layer2Id wireDataId in cableData.ConnectedWiresIds)
            {
                if (isWireDataAlreadyPartOfAnotherCableFunc.Invoke(wireDataId))
                {
                    continue;
                }

                // Ids that do not resolve to HarnessWireData are dropped, and a wire already
                // gathered from another cable of the same group is added once.
                if (LayoutDrawing.GetCoreNonCanvasObject(wireDataId) is HarnessWireData harnessWireData &&
                    !subWiresData.Contains(harnessWireData))
                {
                    subWiresData.Add(harnessWireData);
                }
            }
        }

        // Sub-wires end up ordered by Name with the alphanumeric comparator, whatever order the
        // cables listed them in.
        subWiresData.Sort((subWireData1, subWireData2) =>
            AlphaNumericComparatorFast.Instance.Compare(subWireData1.Name, subWireData2.Name));

        return new HarnessBundleSubCableContent(orderedCablesData, subWiresData);
    }
}
