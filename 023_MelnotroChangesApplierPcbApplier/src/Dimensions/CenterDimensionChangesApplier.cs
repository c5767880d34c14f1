/*
 * Applies comparison changes to center dimensions matched by "CenterDimension". The shared
 * dimension properties are written first and any Angle value after them, all between one
 * BeginModify and EndModify.
 */
using System.Collections.Generic;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using TeldeZa.Contracts;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Dimensions;

internal class CenterDimensionChangesApplier : DimensionChangesApplier
{
    public CenterDimensionChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "CenterDimension";
    }

    protected override TViewableObjectID ViewableObjectID => TViewableObjectID.eViewableObject_CenterDimension;

    protected override TDimensionKind DimensionKind => TDimensionKind.eCenterDimension;

    protected override bool SetDimensionProperties(ICMP_ObjectDifference changes, IPCB_Dimension dim,
        IEnumerable<ICMP_PropertyValue> propertyValues)
    {
        // Any other dimension type returns false, and the caller logs the add or update as failed.
        if (dim is not IPCB_CenterDimension centerDimension) return false;

        dim.BeginModify();
        try
        {
            // The base result counts as one and each applied angle adds one; any total above zero
            // counts as success.
            int rc = base.SetDimensionProperties(changes, dim, propertyValues) ? 1 : 0;
            
            foreach (var propValue in propertyValues)
            {
                if (propValue.GetName() == PropertyNames.Angle)
                {
                    // Angle is the only property specific to center dimensions here.
                    if (SetAngleValue(changes, propValue, value => centerDimension.SetState_Angle(value)))
                    {
                        rc++;
                    }
                }
            }

            return rc > 0;
        }
        finally
        {
            // EndModify runs in finally so a throwing setter cannot leave the object in modify
            // mode.
            dim.EndModify();
        }
    }
}
