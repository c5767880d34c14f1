/*
 * Applies each registered migration whose target minor version is at or above the sheet's. A sheet
 * at minor 1 or 2 gets the V2 fixes; one at minor 3 does not.
 */
using System.Collections.Generic;
using Melnotro.Sch.DataModel.Objects;

namespace Melnotro.Sch.DataModel.Migration;

public static class SchSheetModelMigration
{
    static readonly List<IMigration> Processes = new List<IMigration>();
    static SchSheetModelMigration()
    {
        Processes.Add(new MigrationMinorV2());
    }

    public static void Fix(SchDataSheet sheet)
    {
        foreach (var p in Processes)
        {
            if (p.ExpectedModelMinorVersion >= sheet.GetMinorVersion())
                p.Process(sheet);
        }
    }
}
