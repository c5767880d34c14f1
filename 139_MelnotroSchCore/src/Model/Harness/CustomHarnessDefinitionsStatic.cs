/*
 * Wraps a fixed map of harness connector definitions. The protected constructor lets subclasses
 * fill the map themselves, as the file-backed variant does.
 */
using System.Collections.Generic;
using Melnotro.Sch.Data.Project.Harness;

namespace Melnotro.Sch.Core.Model.Harness;

public class CustomHarnessDefinitionsStatic : SingleHarnessDefinitions
{
    public CustomHarnessDefinitionsStatic(IReadOnlyDictionary<string, HarnessConnectorDef> harnessDefs)
        : base(harnessDefs)
    {
    }

    protected CustomHarnessDefinitionsStatic()
    {
    }
}
