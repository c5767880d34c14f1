/*
 * Applies comparison changes for the "OrdinateDimension" object kind and creates and edits datum
 * dimension objects for it. Beyond the shared dimension properties, only Angle is set, and it is
 * written inside a single modify bracket.
 */
using System.Collections.Generic;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using TeldeZa.Contracts;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Dimensions;

internal class DatumDimensionChangesApplier : DimensionChangesApplier
{
    public DatumDimensionChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "OrdinateDimension";
    }

    protected override TViewableObjectID ViewableObjectID => TViewableObjectID.eViewableObject_OrdinateDimension;

    protected override TDimensionKind DimensionKind => TDimensionKind.eDatumDimension;

    protected override bool SetDimensionProperties(ICMP_ObjectDifference changes, IPCB_Dimension dim,
        IEnumerable<ICMP_PropertyValue> propertyValues)
    {
        // Any other dimension type returns false, and the caller then logs a failure.
        if (dim is not IPCB_DatumDimension datumDimension) return false;

        dim.BeginModify();
        try
        {
            // The shared setter's result counts as one; an applied Angle adds one, and the call
            // succeeds when the total is above zero.
            int rc = base.SetDimensionProperties(changes, dim, propertyValues) ? 1 : 0;
            
            foreach (var propValue in propertyValues)
            {
                if (propValue.GetName() == PropertyNames.Angle)
                {
                    if (SetAngleValue(changes, propValue, value => datumDimension.SetState_Angle(value)))
                    {
                        rc++;
                    }
                }
            }

            return rc > 0;
        }
        finally
        {
            // EndModify runs in finally, so the bracket closes even on an exception.
            dim.EndModify();
        }
    }
}
