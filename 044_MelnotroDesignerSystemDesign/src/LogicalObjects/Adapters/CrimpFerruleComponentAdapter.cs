/*
 * Component adapter for crimp ferrules; it returns the component's own designator rather than one
 * built from its entries.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters;

internal class CrimpFerruleComponentAdapter : ComponentAdapter
{
    internal CrimpFerruleComponentAdapter(CrimpFerruleComponent adaptedObject) : base(adaptedObject) 
    {
    }


    public override string GetDesignator()
    {
        return AdaptedObject.Designator;
    }
}
