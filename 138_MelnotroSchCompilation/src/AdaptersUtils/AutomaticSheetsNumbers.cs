/*
 * Answers sheet-number queries from a fixed map keyed by schematic unique id, with a constant
 * total.
 */
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Compilation.AdaptersUtils;

public class AutomaticSheetsNumbers(Dictionary<Layer2Id, int> sheetNumbers, int totalSheetsNumber) : RT_Workspace.IAutomaticSheetsNumbers
{
    /// <summary>
    /// An unknown id yields int.MaxValue rather than an error.
    /// </summary>
    public int GetSheetNumber(string schematicUniqueId) =>
        sheetNumbers.TryGetValue(new Layer2Id(schematicUniqueId), out int sheetNumber)
            ? sheetNumber
            : int.MaxValue;

    public int GetTotalSheetsNumber()
    {
        return totalSheetsNumber;
    }
}
