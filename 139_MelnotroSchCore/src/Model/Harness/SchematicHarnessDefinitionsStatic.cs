/*
 * A harness-definition set built from a fixed dictionary whose schematic hooks are empty virtual
 * methods, so an instance of this class itself ignores file-path refreshes, schematic changes and
 * file-update toggling; SchematicHarnessDefinitions overrides them.
 */
using System.Collections.Generic;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Data.Project.Harness;

namespace Melnotro.Sch.Core.Model.Harness;

public class SchematicHarnessDefinitionsStatic: SingleHarnessDefinitions
{
    public SchematicHarnessDefinitionsStatic(IReadOnlyDictionary<string, HarnessConnectorDef> harnessDefs) : base(harnessDefs)
    {
    }

    protected SchematicHarnessDefinitionsStatic()
    {
    }

    public virtual void RefreshHarnessFilePath()
    {
    }

    public virtual void ProcessSchematicChanges(CommandExecutor executor)
    {
    }

    public virtual void EnableHarnessFileUpdates()
    {
    }

    public virtual void DisableHarnessFileUpdates()
    {
    }
}
