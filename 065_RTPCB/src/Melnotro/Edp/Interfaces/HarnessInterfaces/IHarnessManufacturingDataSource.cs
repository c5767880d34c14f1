/*
 * Supplies harness manufacturing rows for wires, labels and coverings. Each list holds one
 * dictionary per row, keyed by that kind's parameter enum and holding string values. Only the wire
 * list also reports, through its out flag, whether multiple layouts are involved.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.Interfaces.HarnessInterfaces
{
    public interface IHarnessManufacturingDataSource
    {
        List<Dictionary<HarnessManufacturingDataWireParameters, string>> GetWiresList(out bool multipleLayouts);

        List<Dictionary<HarnessManufacturingDataLabelParameters, string>> GetLabelsList();

        List<Dictionary<HarnessManufacturingDataCoveringParameters, string>> GetCoveringsList();
    }
}
