/*
 * Builds one xSignal class adapter per constraint xSignal class and adds the pin pair adapters
 * that its pin pair ids resolve to. When the new constraints manager mode is off, the result is an
 * empty list. Unlike the xNet class collector, no class is skipped here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.Adapters.Collectors;

public class XSignalClassAdaptersCollector : ObjectClassAdaptersCollector
{
    private readonly DocumentFlattenedAdapter docFlattenedAdapter;

    public XSignalClassAdaptersCollector(DocumentFlattenedAdapter docFlattenedAdapter)
    {
        this.docFlattenedAdapter = docFlattenedAdapter;
    }

    public IReadOnlyList<XSignalClassAdapter> Collect()
    {
        if (!docFlattenedAdapter.Project.IsNewConstraintsManagerModeEnabled())
        {
            return Array.Empty<XSignalClassAdapter>();
        }

        var xSignalClassAdapters = new List<XSignalClassAdapter>();
        var constraintsData = docFlattenedAdapter.Project.CompiledData.ConstraintsData;
        
        foreach (var constraintxSignalClass in constraintsData.ConstraintxSignalClasses)
        {
            var xSignalClassAdapter = new XSignalClassAdapter(Layer3Id.Create(), constraintxSignalClass.Name, docFlattenedAdapter);
            
            xSignalClassAdapters.Add(xSignalClassAdapter);
            
            foreach (var constraintPinPairId in constraintxSignalClass.ConstraintPinPairsIds)
            {
                // Pin pair ids unknown to the constraints data, or whose name matches no
                // PinPairAdapter in the flattened document, are skipped. The class adapter is kept
                // either way.
                if (!constraintsData.TryGetConstraintPinPairById(constraintPinPairId, out var constraintPinPair))
                    continue;

                // Only the first pin pair with that name is used.
                if (docFlattenedAdapter.GetPinPairsByPinPairName(constraintPinPair.Name).FirstOrDefault() is not PinPairAdapter pinPairAdapter)
                    continue;
                
                xSignalClassAdapter.AddPinPair(pinPairAdapter, pinPairAdapter.DM_Name());
            }
        }
        
        SortObjectClassAdapters(xSignalClassAdapters);

        return xSignalClassAdapters;
    }
}
