/*
 * Builds a SchematicData from an id, sheet data, an id generator and a file path. Its harness
 * definitions are an empty dictionary with case-insensitive keys. That one static instance is
 * handed to every placeholder, so all placeholders share the same definitions object.
 */
using Melnotro.Sch.Core.Model.Harness;
using Melnotro.Sch.Data.Project.Harness;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Interfaces;

namespace Melnotro.Sch.Core.Design;

public sealed class SchematicDataPlaceholder : SchematicData
{
    public SchematicDataPlaceholder(
        Layer2Id id,
        ISchDataSheet schData,
        IIdGenerator idGenerator,
        string filePath
    )
        : base(
            id,
            schData,
            idGenerator,
            filePath,
            HarnessDefinitionsPlaceholder
        )
    {
    }

    private static readonly SchematicHarnessDefinitionsStatic HarnessDefinitionsPlaceholder = new(new Dictionary<string, HarnessConnectorDef>(StringComparer.OrdinalIgnoreCase));
}
