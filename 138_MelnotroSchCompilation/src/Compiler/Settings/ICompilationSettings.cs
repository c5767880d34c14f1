/*
 * Supplies compilation settings: multi-part naming, device sheet folders, and grids, the grids
 * chosen per unit system.
 */
using Melnotro.Sch.Base.Settings;
using Rt_Schematic;
using System.Collections.Generic;

namespace Melnotro.Sch.Compilation.Compiler.Settings
{
    public interface ICompilationSettings
    {
        MultiPartNaming GetMultiPartNaming();
        IReadOnlyList<SheetFolderInfo> GetDeviceSheetsFolders();
        IReadOnlyList<Grid> GetGrids(TUnitSystem unitSystem);
    }
}
