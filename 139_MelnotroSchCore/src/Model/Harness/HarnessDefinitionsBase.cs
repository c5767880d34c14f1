/*
 * Holds the map from harness type to connector definition that the harness definitions classes
 * share, and answers lookups by type. An unknown type gets a freshly built definition that is not
 * stored in the map.
 */
using System.Collections.Generic;
using Melnotro.Sch.Data.Project.Harness;

namespace Melnotro.Sch.Core.Model.Harness;

public abstract class HarnessDefinitionsBase
{
    public IReadOnlyDictionary<string, HarnessConnectorDef> HarnessDefs { get; protected set; }

    protected HarnessDefinitionsBase()
    {
    }

    protected HarnessDefinitionsBase(IReadOnlyDictionary<string, HarnessConnectorDef> harnessDefs) => HarnessDefs = harnessDefs;

    public HarnessConnectorDef GetOrCreateHarnessDefinition(string harnessType)
    {
        // HarnessDefs must already be assigned; a subclass built through the protected constructor
        // has to set it first.
        if (!HarnessDefs.TryGetValue(harnessType, out HarnessConnectorDef harnessDef))
        {
            return new HarnessConnectorDef(harnessType, false);
        }

        return harnessDef;
    }

    /// <summary>
    /// A type missing from the map counts as not locked.
    /// </summary>
    protected bool IsLockedHarnessDefinitionType(string harnessType) => HarnessDefs.TryGetValue(harnessType, out HarnessConnectorDef connectorDef) && connectorDef.IsLocked;
}
