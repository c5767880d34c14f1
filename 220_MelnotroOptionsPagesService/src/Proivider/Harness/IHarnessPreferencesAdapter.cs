/*
 * Reads the X and Y sizes of a schematic sheet style.
 */
using Rt_Schematic;

namespace Melnotro.OptionsPages.Service.Proivider.Harness;

internal interface IHarnessPreferencesAdapter
{
    int GetSheetStyleXSize(TSheetStyle sheetStyle);

    int GetSheetStyleYSize(TSheetStyle sheetStyle);
}
