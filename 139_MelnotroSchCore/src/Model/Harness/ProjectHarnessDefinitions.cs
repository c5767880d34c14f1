/*
 * Builds the project-wide harness definitions by merging the definitions of every schematic and
 * custom definitions object from the provider, and rebuilds the merged map on request. A rebuild
 * replaces the map and calls the registered callback only when the merged result differs from the
 * current one. How overlapping harness types are resolved is left to
 * HarnessDefinitionsUtils.MergeHarnessDefinitions.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Data.Project.Harness;

namespace Melnotro.Sch.Core.Model.Harness;

public class ProjectHarnessDefinitions : ProjectHarnessDefinitionsStatic
{
    private readonly ISingleHarnessDefinitionsProvider singleHarnessDefinitionsProvider;

    /// <summary>
    /// Null until SetNotifyAboutRefresh is called; a refresh before then still updates the map but
    /// notifies nobody.
    /// </summary>
    private Action notifyAboutRefresh;

    public ProjectHarnessDefinitions(ISingleHarnessDefinitionsProvider singleHarnessDefinitionsProvider)
    {
        this.singleHarnessDefinitionsProvider = singleHarnessDefinitionsProvider;
        HarnessDefs = CollectHarnessDefinitions();
    }

    public override void SetNotifyAboutRefresh(Action notifyAboutRefresh) => this.notifyAboutRefresh = notifyAboutRefresh;

    public override void RefreshHarnessDefinitions()
    {
        IReadOnlyDictionary<string, HarnessConnectorDef> newHarnessDefs = CollectHarnessDefinitions();
        if (!HarnessDefinitionsUtils.HarnessDefinitionsEquals(HarnessDefs, newHarnessDefs, true))
        {
            HarnessDefs = newHarnessDefs;

            notifyAboutRefresh?.Invoke();
        }
    }

    private IReadOnlyDictionary<string, HarnessConnectorDef> CollectHarnessDefinitions()
    {
        IEnumerable<IEnumerable<HarnessConnectorDef>> connectorsTypesHarnessDefinitions = GetConnectorsTypesHarnessDefinitions();

        IReadOnlyDictionary<string, HarnessConnectorDef> collectedHarnessDefs =
            HarnessDefinitionsUtils.MergeHarnessDefinitions(connectorsTypesHarnessDefinitions);

        return collectedHarnessDefs;
    }

    /// <summary>
    /// Lazily yields one sequence per source, schematic sources first and custom sources second,
    /// each read from that source's current HarnessDefs as the merge enumerates it.
    /// </summary>
    private IEnumerable<IEnumerable<HarnessConnectorDef>> GetConnectorsTypesHarnessDefinitions()
    {
        foreach (SchematicHarnessDefinitionsStatic schematicHarnessDefinitions in
                 singleHarnessDefinitionsProvider.GetSchematicHarnessDefinitions())
        {
            yield return schematicHarnessDefinitions.HarnessDefs.Values;
        }

        foreach (CustomHarnessDefinitionsStatic customHarnessDefinitions in
                 singleHarnessDefinitionsProvider.GetCustomHarnessDefinitionsMap().Values)
        {
            yield return customHarnessDefinitions.HarnessDefs.Values;
        }
    }
}
