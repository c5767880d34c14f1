/*
 * Applies comparison changes to linear dimensions matched by "LinearDimension". The shared
 * dimension properties are written first and then any Angle value, inside one
 * BeginModify/EndModify bracket. The linear diameter applier inherits this behaviour.
 */
using System.Collections.Generic;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using TeldeZa.Contracts;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Dimensions;

internal class LinearDimensionChangesApplier : DimensionChangesApplier
{
    public LinearDimensionChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "LinearDimension";
    }

    protected override TViewableObjectID ViewableObjectID => TViewableObjectID.eViewableObject_LinearDimension;

    protected override TDimensionKind DimensionKind => TDimensionKind.eLinearDimension;

    protected override bool SetDimensionProperties(ICMP_ObjectDifference changes, IPCB_Dimension dim,
        IEnumerable<ICMP_PropertyValue> propertyValues)
    {
        // Any other dimension type returns false, and the caller then logs a failure.
        if (dim is not IPCB_LinearDimension linearDimension) return false;

        dim.BeginModify();
        try
        {
            // The base result counts as one, and an applied Angle adds one; any total above zero
            // counts as success.
            int rc = base.SetDimensionProperties(changes, dim, propertyValues) ? 1 : 0;
            
            foreach (var propValue in propertyValues)
            {
                if (propValue.GetName() == PropertyNames.Angle)
                {
                    if (SetAngleValue(changes, propValue, value => linearDimension.SetState_Angle(value)))
                    {
                        rc++;
                    }
                }
            }

            return rc > 0;
        }
        finally
        {
            // EndModify runs in finally, so the bracket closes even when a setter throws.
            dim.EndModify();
        }
    }
}
