/*
 * Holds a fixed project-wide harness definitions map. The refresh and callback hooks do nothing
 * here and are overridden by the variant that rebuilds the map from its sources.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Data.Project.Harness;

namespace Melnotro.Sch.Core.Model.Harness;

public class ProjectHarnessDefinitionsStatic : HarnessDefinitionsBase
{
    public ProjectHarnessDefinitionsStatic(IReadOnlyDictionary<string, HarnessConnectorDef> harnessDefs) : base(harnessDefs)
    {
    }

    protected ProjectHarnessDefinitionsStatic()
    {
    }

    public virtual void SetNotifyAboutRefresh(Action notifyAboutRefresh)
    {
    }

    public virtual void RefreshHarnessDefinitions()
    {
    }
}
