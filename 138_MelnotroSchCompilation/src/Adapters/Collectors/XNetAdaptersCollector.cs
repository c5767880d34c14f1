/*
 * Builds one xNet adapter per constraint xNet and attaches the flattened nets it groups. This
 * happens only when the project's new constraints manager mode is on; otherwise the result is an
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.Adapters.Collectors;

public class XNetAdaptersCollector : ObjectClassAdaptersCollector
{
    private readonly DocumentFlattenedAdapter docFlattenedAdapter;

    public XNetAdaptersCollector(DocumentFlattenedAdapter docFlattenedAdapter)
    {
        this.docFlattenedAdapter = docFlattenedAdapter;
    }

    public IReadOnlyList<XNetAdapter> Collect()
    {
        if (!docFlattenedAdapter.Project.IsNewConstraintsManagerModeEnabled())
        {
            return Array.Empty<XNetAdapter>();
        }

        var xNetAdapters = new List<XNetAdapter>();
        var constraintsData = docFlattenedAdapter.Project.CompiledData.ConstraintsData;
        var constraintNetId2FlattenedNetName = constraintsData.ConstraintNetId2FlattenedNetName;
        
        foreach (var constraintxNet in constraintsData.ConstraintxNets)
        {
            var xNetAdapter = new XNetAdapter(Layer3Id.Create(), constraintxNet.Name, docFlattenedAdapter);
            
            xNetAdapters.Add(xNetAdapter);
            
            foreach (var constraintNetId in constraintxNet.ConstraintNetsIds)
            {
                // Constraint net ids without a flattened net name, or names that match no
                // NetAdapter, are skipped silently. The xNet adapter is kept even when none of its
                // nets resolve.
                if (!constraintNetId2FlattenedNetName.TryGetValue(constraintNetId, out var flattenedNetName))
                    continue;

                // Only the first net found for the name is attached.
                if (docFlattenedAdapter.GetNetsByNetName(flattenedNetName).FirstOrDefault() is not NetAdapter netAdapter)
                    continue;
                
                xNetAdapter.AddNet(netAdapter, netAdapter.DM_FullNetName());
            }
        }
        
        // Ordered by the shared ObjectClassAdaptersCollector sort.
        SortObjectClassAdapters(xNetAdapters);

        return xNetAdapters;
    }
}
