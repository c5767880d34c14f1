/*
 * Reads and writes sheet entry port names while keeping the REPEAT(...) wrapper.
 * SheetEntryUtils.IsRepeatName decides whether a name is wrapped and returns the inner name.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Utils;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Extensions;

public static class SchSheetEntryExtensions
{
    public static bool IsRepeat(this ISchSheetEntry sheetEntry)
    {
        return SheetEntryUtils.IsRepeatName(sheetEntry.GetState_Name(), out _);
    }

    /// <summary>
    /// A wrapped name returns only its inner name; any other name is returned unchanged.
    /// </summary>
    public static string ExtractPortName(this ISchSheetEntry sheetEntry)
    {
        if (SheetEntryUtils.IsRepeatName(sheetEntry.GetState_Name(), out var extractedName))
        {
            return extractedName;
        }
        return sheetEntry.GetState_Name();
    }

    public static void SetPortName(this ISchSheetEntry sheetEntry, string name)
    {
        // The wrapper follows the current name. If the entry already counts as a repeat, setting
        // "A" stores "REPEAT(A)"; otherwise it stores "A".
        if (sheetEntry.IsRepeat())
        {
            sheetEntry.SetState_Name($"REPEAT({name})");
            return;
        }
        sheetEntry.SetState_Name(name);
    }
}
