/*
 * Provides static harness definitions: per-schematic ones as a sequence and custom ones in a
 * read-only map keyed by string.
 */
using System.Collections.Generic;
using Melnotro.Sch.Core.Model.Harness;

namespace Melnotro.Sch.Core.Interfaces;

public interface ISingleHarnessDefinitionsProvider
{
    IEnumerable<SchematicHarnessDefinitionsStatic> GetSchematicHarnessDefinitions();
    IReadOnlyDictionary<string, CustomHarnessDefinitionsStatic> GetCustomHarnessDefinitionsMap();
}
