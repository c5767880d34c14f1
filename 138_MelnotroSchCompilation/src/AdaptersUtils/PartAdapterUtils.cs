using System.Collections.Generic;
using Melnotro.Sch.Compilation.Adapters;


namespace Melnotro.Sch.Compilation.AdaptersUtils;

public static class PartAdapterUtils
{
    /// <summary>
    /// Returns the total pin count of the part; when the part reports none, the number of the given pins is returned.
    /// </summary>
    /// <param name="part">The part whose pins are counted</param>
    /// <param name="pins">The pins of the part</param>
    public static int GetAllPinCount(PartAdapter part, IReadOnlyList<NetItemPinAdapter> pins)
    {
        // A positive count from the part data wins. A zero or negative count falls back to the
        // number of pins passed in.
        var totalPinCount = part.PartInfo.Part.SchData.GetAllPinCount();
        if (totalPinCount > 0)
            return totalPinCount;

        return pins.Count;
    }
}
