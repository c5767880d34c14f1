/*
 * Returns each schematic's sheet number by Layer2Id and the total sheet count.
 */
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Interfaces;

public interface ISheetNumberingResolver
{
    Dictionary<Layer2Id, int> GetSheetNumbering();
    int GetTotalSheetsNumber();
}
