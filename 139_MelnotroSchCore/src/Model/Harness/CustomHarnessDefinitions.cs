/*
 * Loads harness connector definitions from one file path when constructed and can reload them
 * later. A reload replaces the stored map only when the fresh load differs from it, and the return
 * value tells the caller whether anything changed.
 */
using Melnotro.Sch.Data.Project.Harness;

namespace Melnotro.Sch.Core.Model.Harness;

public class CustomHarnessDefinitions : CustomHarnessDefinitionsStatic
{
    private readonly string harnessFilePath;

    public CustomHarnessDefinitions(string harnessFilePath)
    {
        this.harnessFilePath = harnessFilePath;
        HarnessDefs = HarnessDefinitionsUtils.CollectHarnessDefinitions(harnessFilePath, false);
    }

    public override string GetHarnessFilePath() => harnessFilePath;

    public override bool RefreshHarnessDefinitions()
    {
        var newHarnessDefs = HarnessDefinitionsUtils.CollectHarnessDefinitions(harnessFilePath, false);
        // Returns false and keeps the current map when the reloaded definitions compare equal.
        if (!HarnessDefinitionsUtils.HarnessDefinitionsEquals(HarnessDefs, newHarnessDefs, true))
        {
            HarnessDefs = newHarnessDefs;
            return true;
        }

        return false;
    }
}
