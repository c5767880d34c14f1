/*
 * Builds one xNet class adapter per user-defined constraint xNet class and fills it with the xNet
 * adapters that its member ids resolve to. When the new constraints manager mode is off, the
 * result is an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.Adapters.Collectors;

public class XNetClassAdaptersCollector : ObjectClassAdaptersCollector
{
    private readonly DocumentFlattenedAdapter docFlattenedAdapter;

    public XNetClassAdaptersCollector(DocumentFlattenedAdapter docFlattenedAdapter)
    {
        this.docFlattenedAdapter = docFlattenedAdapter;
    }

    public IReadOnlyList<XNetClassAdapter> Collect()
    {
        if (!docFlattenedAdapter.Project.IsNewConstraintsManagerModeEnabled())
        {
            return Array.Empty<XNetClassAdapter>();
        }

        var xNetClassAdapters = new List<XNetClassAdapter>();
        var constraintsData = docFlattenedAdapter.Project.CompiledData.ConstraintsData;

        foreach (var constraintxNetClass in constraintsData.ConstraintxNetClasses)
        {
            // Predefined classes get no adapter.
            if (constraintxNetClass.IsPredefined)
                continue;

            var xNetClassAdapter = new XNetClassAdapter(Layer3Id.Create(), constraintxNetClass.Name, docFlattenedAdapter);
            xNetClassAdapters.Add(xNetClassAdapter);
            
            foreach (var constraintxNetId in constraintxNetClass.ConstraintxNetsIds)
            {
                if (!constraintsData.TryGetConstraintxNetById(constraintxNetId, out var constraintxNet))
                    continue;

                // Members are found by name among the flattened document's xNet adapters, so those
                // must already be reachable there. Unresolved ids or names are skipped, and the
                // class is kept even if it ends up empty.
                if (docFlattenedAdapter.GetxNetsByxNetName(constraintxNet.Name).FirstOrDefault() is not XNetAdapter constraintxNetAdapter)
                    continue;
                
                xNetClassAdapter.AddxNet(constraintxNetAdapter, constraintxNetAdapter.DM_Name());
            }
        }
        
        // Ordered the same way as the other object class collectors.
        SortObjectClassAdapters(xNetClassAdapters);

        return xNetClassAdapters;
    }
}
