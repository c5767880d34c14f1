/*
 * Builds pin-pair adapters from the constraint pin pairs in the compiled data, but only when the
 * new constraints manager mode is enabled. Each primitive id names either a component or a
 * component pin joined by '-'; the component is resolved through the flattened document and the
 * pin by a case-insensitive id match. A pair becomes an adapter only if all of its primitives
 * resolve, and the result is sorted.
 */
using Melnotro.Sch.Base.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.Collectors;

public class PinPairAdaptersCollector
{
    /// <summary>
    /// Splits "U1-3" into component "U1" and pin "3"; parts after the second one are ignored.
    /// </summary>
    private const char PinFullUniqueIdSeparator = '-';

    private readonly DocumentFlattenedAdapter docFlattenedAdapter;

    public PinPairAdaptersCollector(DocumentFlattenedAdapter docFlattenedAdapter)
    {
        this.docFlattenedAdapter = docFlattenedAdapter;
    }
    
    public IReadOnlyList<PinPairAdapter> Collect()
    {
        // When the mode is disabled, an empty list is returned and no constraint data is read.
        if (!docFlattenedAdapter.Project.IsNewConstraintsManagerModeEnabled())
        {
            return Array.Empty<PinPairAdapter>();
        }
        
        List<PinPairAdapter> result = new();
        
        foreach (IConstraintPinPair constraintPinPair in docFlattenedAdapter.Project.CompiledData.ConstraintsData.ConstraintPinPairs)
        {
            List<IDMObject> idmObjects = new List<IDMObject>();
            IReadOnlyList<string> primitiveUniqueIds = constraintPinPair.PrimitivesUniqueIds;
            
            foreach (string primitiveUniqueId in primitiveUniqueIds)
            {
                // An id with no separator yields one part and refers to the whole component.
                string[] primitiveUniqueIdSplit = primitiveUniqueId.Split(PinFullUniqueIdSeparator);
        
                if (!docFlattenedAdapter.TryGetComponentByUniqueId(primitiveUniqueIdSplit[0],
                        out IDDMComponent component))
                {
                    continue;
                }
                
                if (primitiveUniqueIdSplit.Length == 1)
                {
                    idmObjects.Add(component);
                    continue;
                }
                
                // The pin is searched among the component's pins by case-insensitive id; if no pin
                // matches, the primitive adds nothing.
                INetItem? componentPin = component.DM_PinCount()
                    .GetObjects(component.DM_Pins)
                    .FirstOrDefault(componentPin => string.Equals(componentPin.DM_Id(), primitiveUniqueIdSplit[1],
                        StringComparison.OrdinalIgnoreCase));

                if (componentPin is not null)
                {
                    idmObjects.Add(componentPin);
                }
            }
            
            // The count check drops pairs with any unresolved primitive: three ids with one
            // unknown component give 2 objects against 3, so no adapter is made. Each kept pair
            // gets a freshly created Layer3Id.
            if (idmObjects.Count == primitiveUniqueIds.Count)
            {
                result.Add(new PinPairAdapter(Layer3Id.Create(), docFlattenedAdapter, 
                    constraintPinPair.Name, constraintPinPair.IsSource, idmObjects));
            }
        }

        // Sorted with the shared PinPairAdapter comparison so callers get a fixed order.
        result.Sort(Comparisons.PinPairAdapterComparison);

        return result;
    }
}
