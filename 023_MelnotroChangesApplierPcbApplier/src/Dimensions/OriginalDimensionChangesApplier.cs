/*
 * Applies comparison changes to "StandardDimension" objects and creates original-kind dimensions
 * for them. It adds no properties of its own, only a type check and a modify bracket around the
 * shared setter.
 */
using System.Collections.Generic;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Dimensions;

internal class OriginalDimensionChangesApplier : DimensionChangesApplier
{
    public OriginalDimensionChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "StandardDimension";
    }

    protected override TViewableObjectID ViewableObjectID => TViewableObjectID.eViewableObject_StandardDimension;

    protected override TDimensionKind DimensionKind => TDimensionKind.eOriginalDimension;

    protected override bool SetDimensionProperties(ICMP_ObjectDifference changes, IPCB_Dimension dim,
        IEnumerable<ICMP_PropertyValue> propertyValues)
    {
        // Any other dimension type returns false, and the caller then logs the add or update as
        // failed.
        if (dim is not IPCB_OriginalDimension)
        {
            return false;
        }

        dim.BeginModify();
        try
        {
            int rc = base.SetDimensionProperties(changes, dim, propertyValues) ? 1 : 0;
            // The result is true exactly when the shared setter applied at least one property.
            return rc > 0;
        }
        finally
        {
            // EndModify runs in finally so the bracket is closed even on an exception.
            dim.EndModify();
        }
    }
}
