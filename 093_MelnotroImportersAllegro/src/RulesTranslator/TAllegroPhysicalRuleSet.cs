/*
 * Stores physical routing rule values (line and neck widths, differential pair gaps and lengths)
 * as per-index lists, and derives minimum, preferred and maximum width and gap from them through
 * fallback chains. Each getter reads through SafeGetValue, so an index past the end of a list
 * resolves to its first entry. UpdateFrom takes values from another rule set into any list still
 * marked unset. The two Has properties look only at index 0 and go through the same getters, so
 * fallbacks count toward them.
 */
using System.Collections.Generic;

namespace Melnotro.Importers.Allegro.RulesTranslator;

internal class TAllegroPhysicalRuleSet : IAllegroRuleSet
{
    public string                Name;

    public List<int>            DiffpMinSpace    { get; } = new();
    public List<int>            DiffpPrimaryGap  { get; } = new();
    public List<int>            DiffpNeckGap     { get; } = new();
    public List<int>            DiffpCoupledPlus { get; } = new();
    public List<int>            DiffpCoupledMinus { get; } = new();
    public List<int>            DiffpUnCoupledLength { get; } = new();
    public List<int>            MinLineWidth     { get; } = new();
    public List<int>            MaxLineWidth     { get; } = new();
    public List<int>            MinNeckWidth     { get; } = new();
    public List<string>         DiffpGatherControl { get; set; } = new();
    public List<bool>           GatherLengthIgnored { get; } = new();
    public List<int>            MaxNeckLength    { get; } = new();
    public List<int>            DiffpPhaseTol    { get; } = new();

    /// <summary>
    /// Because the gap getters fall back to one another, one positive DiffpNeckGap at index 0 makes
    /// all three gap values positive.
    /// </summary>
    public bool      HasDiffPairValues => GetMinGap(0) > 0 || GetMaxGap(0) > 0 || GetPreferredGap(0) > 0;
    public bool      HasWidthValues    => GetMinWidth(0) > 0 || GetMaxWidth(0) > 0 || GetPreferredWidth(0) > 0;

    /// <summary>
    /// Each list whose first entry is the -1 unset marker, or whose first gather-control string is
    /// null or empty, has all its entries replaced by source's. Lists that already hold a value
    /// keep it, and a null source changes nothing.
    /// </summary>
    public void UpdateFrom(TAllegroPhysicalRuleSet source)
    {
        if (source == null)
        {
            return;
        }

        if (DiffpMinSpace[0] == -1)
        {
            UpdateList(DiffpMinSpace, source.DiffpMinSpace);
        }

        if (DiffpPrimaryGap[0] == -1)
        {
            UpdateList(DiffpPrimaryGap, source.DiffpPrimaryGap);
        }

        if (DiffpNeckGap[0] == -1)
        {
            UpdateList(DiffpNeckGap, source.DiffpNeckGap);
        }

        if (DiffpCoupledPlus[0] == -1)
        {
            UpdateList(DiffpCoupledPlus, source.DiffpCoupledPlus);
        }

        if (DiffpCoupledMinus[0] == -1)
        {
            UpdateList(DiffpCoupledMinus, source.DiffpCoupledMinus);
        }

        if (DiffpUnCoupledLength[0] == -1)
        {
            UpdateList(DiffpUnCoupledLength, source.DiffpUnCoupledLength);
        }

        if (MinLineWidth[0] == -1)
        {
            UpdateList(MinLineWidth, source.MinLineWidth);
        }

        if (MaxLineWidth[0] == -1)
        {
            UpdateList(MaxLineWidth, source.MaxLineWidth);
        }

        if (MinNeckWidth[0] == -1)
        {
            UpdateList(MinNeckWidth, source.MinNeckWidth);
        }

        if (string.IsNullOrEmpty(DiffpGatherControl[0]))
        {
            UpdateList(DiffpGatherControl, source.DiffpGatherControl);
        }

        if (MaxNeckLength[0] == -1)
        {
            UpdateList(MaxNeckLength, source.MaxNeckLength);
        }

        if (DiffpPhaseTol[0] == -1)
        {
            UpdateList(DiffpPhaseTol, source.DiffpPhaseTol);
        }
    }

    /// <summary>
    /// A negative value such as the -1 unset marker is clamped to 0.
    /// </summary>
    public int   GetMinWidth(int aIndex)
    {
        var wMinWidth = SafeGetValue(MinNeckWidth, aIndex);
        if (wMinWidth < 0)
        {
            wMinWidth = 0;
        }

        return wMinWidth;
    }

    /// <summary>
    /// For example, MinLineWidth {-1} and MinNeckWidth {5} give a preferred width of 5.
    /// </summary>
    public int   GetPreferredWidth(int aIndex)
    {
        var wWidth = SafeGetValue(MinLineWidth, aIndex);
        if (wWidth <= 0)
        {
            wWidth = GetMinWidth(aIndex);
        }

        return wWidth;
    }

    /// <summary>
    /// The fallback chain runs MaxLineWidth, then MinLineWidth, then MinNeckWidth. With lists {0},
    /// {-1} and {4} in that order, the result is 4.
    /// </summary>
    public int   GetMaxWidth(int aIndex)
    {
        var wWidth = SafeGetValue(MaxLineWidth, aIndex);
        if (wWidth <= 0)
        {
            wWidth = GetPreferredWidth(aIndex);
        }

        return wWidth;
    }

    public int   GetMinGap(int aIndex)
    {
        var MinGap = SafeGetValue(DiffpNeckGap, aIndex);
        if (MinGap < 0)
        {
            MinGap = 0;
        }

        return MinGap;
    }

    /// <summary>
    /// Uses DiffpMinSpace, and falls back to the clamped DiffpNeckGap value when that entry is zero
    /// or negative.
    /// </summary>
    public int   GetPreferredGap(int aIndex)
    {
        var MinSpace = SafeGetValue(DiffpMinSpace, aIndex);
        if (MinSpace <= 0)
        {
            MinSpace = GetMinGap(aIndex);
        }

        return MinSpace;
    }

    /// <summary>
    /// The fallback chain runs DiffpPrimaryGap, then DiffpMinSpace, then DiffpNeckGap clamped at 0.
    /// </summary>
    public int   GetMaxGap(int aIndex)
    {
        var Gap = SafeGetValue(DiffpPrimaryGap, aIndex);
        if (Gap <= 0)
        {
            Gap = GetPreferredGap(aIndex);
        }

        return Gap;
    }

    /// <summary>
    /// Any out-of-range index, including a negative one, returns the first entry, so a single-entry
    /// list applies to every index. For example, {7} read at index 3 gives 7, and an empty list
    /// gives 0.
    /// </summary>
    private static int SafeGetValue(List<int> aList, int aIndex)
    {
        if ((aIndex >= 0) && (aIndex < aList.Count))
        {
            return aList[aIndex];
        }

        if (aList.Count > 0)
        {
            return aList[0];
        }

        return 0;
    }


    /// <summary>
    /// Clears and refills the list in place because the list properties are get-only, so dest keeps
    /// its own list object.
    /// </summary>
    private static void UpdateList(List<int> dest, List<int> source)
    {
        dest.Clear();
        dest.AddRange(source);
    }

    private static void UpdateList(List<string> dest, List<string> source)
    {
        dest.Clear();
        dest.AddRange(source);
    }
}
