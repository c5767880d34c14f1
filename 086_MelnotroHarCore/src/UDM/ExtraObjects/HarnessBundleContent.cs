/*
 * Holds the sub-line contents of one harness bundle in two separate lists: the sub-lines it
 * contains and the sub-lines that can be assigned to it. The add methods skip entries already in
 * the list. The sort methods order a list by name with an alphanumeric comparer. The index getters
 * read the lists in their current order, so indices change after any sort or replace. The replace
 * methods swap a group of wire contents for one cable content, but only when every one of those
 * wires is already in the target list.
 */
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Rt_Schematic;
using SCHInterfaces;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Har.Core.UDM.ExtraObjects;

public sealed class HarnessBundleContent : IHarnessBundleContent, ISch_HarnessBundleContent
{
    private List<HarnessBundleSubLineContent> SubLinesContent { get; } = [];
    private List<HarnessBundleSubLineContent> AssignableSubLinesContent { get; } = [];
    private HarnessBundle Bundle { get; }

    public HarnessBundleContent(HarnessBundle bundle)
    {
        Bundle = bundle;
    }

    public void AddSubLineContent(HarnessBundleSubLineContent subLineContent)
    {
        if (!SubLinesContent.Contains(subLineContent))
            SubLinesContent.Add(subLineContent);
    }

    public void AddAssignableSubLineContent(HarnessBundleSubLineContent assignableSubLineContent)
    {
        if (!AssignableSubLinesContent.Contains(assignableSubLineContent))
            AssignableSubLinesContent.Add(assignableSubLineContent);
    }

    public void SortSubLinesContent()
    {
        SortSubLinesContent(SubLinesContent);
    }

    public void SortAssignableSubLinesContent()
    {
        SortSubLinesContent(AssignableSubLinesContent);
    }

    /// <summary>
    /// Both public sort methods use this. List.Sort is not stable, so sub-lines with equal names
    /// can end up in any order.
    /// </summary>
    private static void SortSubLinesContent(List<HarnessBundleSubLineContent> subLinesContent)
    {
        subLinesContent.Sort((HarnessBundleSubLineContent subLineContent1, HarnessBundleSubLineContent subLineContent2) =>
            AlphaNumericComparatorFast.Instance.Compare(subLineContent1.GetName(), subLineContent2.GetName()));
    }

    /// <summary>
    /// Returns null when the owner of the bundle's data object is not an ISchHarnessBundle.
    /// </summary>
    public ISchHarnessBundle GetBundle() => Bundle.DataObject.GetOwner() as ISchHarnessBundle;

    ISch_HarnessBundle ISch_HarnessBundleContent.GetBundle() => GetBundle() as ISch_HarnessBundle;

    /// <summary>
    /// An index outside 0 to count minus 1 throws ArgumentOutOfRangeException.
    /// </summary>
    public IHarnessBundleSubLineContent GetSubLineContent(int index) => SubLinesContent[index];

    ISch_HarnessBundleSubLineContent ISch_HarnessBundleContent.GetSubLineContent(int index) => GetSubLineContent(index) as ISch_HarnessBundleSubLineContent;

    public int GetSubLinesContentCount() => SubLinesContent.Count;

    public IHarnessBundleSubLineContent GetAssignableSubLineContent(int index) => AssignableSubLinesContent[index];

    public int GetAssignableSubLinesContentCount() => AssignableSubLinesContent.Count;

    public void ReplaceSubLineContent(IReadOnlyList<HarnessBundleSubWireContent> subWiresContent, HarnessBundleSubCableContent subCableContent)
    {
        // If any wire is missing, the method returns with nothing changed, so only a whole group
        // is ever replaced.
        foreach (var item in subWiresContent)
        {
            if (!SubLinesContent.Contains(item))
                return;
        }
        // The cable takes the longest of its wires' routes. For example, routes of length 120 and
        // 300 give the cable the 300 route.
        subCableContent.BundlesRoute = subWiresContent.Select(content => content.BundlesRoute).MaxBy(route => route.Length);
        // The cable is appended at the end before the wires are removed, so it stays last until
        // the list is sorted again.
        SubLinesContent.Add(subCableContent);
        subWiresContent.ForEach(x => SubLinesContent.Remove(x));
    }

    public void ReplaceAssignableSubLineContent(IReadOnlyList<HarnessBundleSubWireContent> subWiresContent, HarnessBundleSubCableContent subCableContent)
    {
        foreach (var item in subWiresContent)
        {
            if (!AssignableSubLinesContent.Contains(item))
                return;
        }
        // Unlike ReplaceSubLineContent, this leaves the cable's route as it is.
        AssignableSubLinesContent.Add(subCableContent);
        subWiresContent.ForEach(x => AssignableSubLinesContent.Remove(x));
    }
}
