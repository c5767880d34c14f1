/*
 * Keeps the built-in sheet style table and hands out copies of it. ArkGlobalSettings takes one
 * copy per instance and indexes it by (int)TSheetStyle.
 */
namespace Melnotro.Sch.Base.Settings;

using RT_Workspace;

public static class DefaultSheetStyles
{
    /// <summary>
    /// Entry order is the lookup order: element i is what GetSheetStyle returns for TSheetStyle
    /// value i, so inserting or reordering rows shifts every later style. Sizes are written as a
    /// factor times 10000 and margins as a factor times 1000; for example, the first row gives
    /// XSize 115,000,000 and MarginWidth 2,000,000. These are int constant expressions, and the
    /// largest, 44600 * 10000 = 446,000,000, stays below int.MaxValue.
    /// </summary>
    private static readonly SheetStyle[] DefaultValues = new[]
    {
        new SheetStyle { XSize = 11500 * 10000, YSize = 7600 * 10000, XZones = 4, YZones = 4, MarginWidth = 2000 * 1000 }, // BSize
        new SheetStyle { XSize = 15500 * 10000, YSize = 11100 * 10000, XZones = 8, YZones = 4, MarginWidth = 2000 * 1000 }, // CSize
        new SheetStyle { XSize = 22300 * 10000, YSize = 15700 * 10000, XZones = 8, YZones = 4, MarginWidth = 3000 * 1000 }, // DSize
        new SheetStyle { XSize = 31500 * 10000, YSize = 22300 * 10000, XZones = 12, YZones = 4, MarginWidth = 3000 * 1000 }, // ESize
        new SheetStyle { XSize = 44600 * 10000, YSize = 31500 * 10000, XZones = 16, YZones = 4, MarginWidth = 4000 * 1000 }, // New1Size
        new SheetStyle { XSize = 9500 * 10000, YSize = 7500 * 10000, XZones = 4, YZones = 4, MarginWidth = 2000 * 1000 }, // ASize
        new SheetStyle { XSize = 15000 * 10000, YSize = 9500 * 10000, XZones = 6, YZones = 4, MarginWidth = 2000 * 1000 }, // A4Size
        new SheetStyle { XSize = 20000 * 10000, YSize = 15000 * 10000, XZones = 6, YZones = 4, MarginWidth = 3000 * 1000 }, // B1Size
        new SheetStyle { XSize = 32000 * 10000, YSize = 20000 * 10000, XZones = 8, YZones = 4, MarginWidth = 3000 * 1000 }, // B2Size
        new SheetStyle { XSize = 42000 * 10000, YSize = 32000 * 10000, XZones = 16, YZones = 4, MarginWidth = 4000 * 1000 }, // B3Size
        new SheetStyle { XSize = 11000 * 10000, YSize = 8500 * 10000, XZones = 4, YZones = 4, MarginWidth = 2000 * 1000 }, // AASize
        new SheetStyle { XSize = 14000 * 10000, YSize = 8500 * 10000, XZones = 4, YZones = 4, MarginWidth = 2000 * 1000 }, // AA4Size
        new SheetStyle { XSize = 17000 * 10000, YSize = 11000 * 10000, XZones = 6, YZones = 4, MarginWidth = 2000 * 1000 }, // B11Size
        new SheetStyle { XSize = 9900 * 10000, YSize = 7900 * 10000, XZones = 4, YZones = 4, MarginWidth = 2000 * 1000 }, // SASize
        new SheetStyle { XSize = 15400 * 10000, YSize = 9900 * 10000, XZones = 6, YZones = 4, MarginWidth = 2000 * 1000 }, // SA4Size
        new SheetStyle { XSize = 20600 * 10000, YSize = 15600 * 10000, XZones = 6, YZones = 4, MarginWidth = 3000 * 1000 }, // SB1Size
        new SheetStyle { XSize = 32600 * 10000, YSize = 20600 * 10000, XZones = 8, YZones = 4, MarginWidth = 3000 * 1000 }, // SB2Size
        new SheetStyle { XSize = 42800 * 10000, YSize = 32800 * 10000, XZones = 16, YZones = 4, MarginWidth = 4000 * 1000 }, // SB3Size
    };

    /// <summary>
    /// Array.Clone makes a new array, so replacing an element in the result leaves the shared table
    /// untouched for later callers.
    /// </summary>
    public static SheetStyle[] GetDefaults()
    {
        return (SheetStyle[])DefaultValues.Clone();
    }
}
