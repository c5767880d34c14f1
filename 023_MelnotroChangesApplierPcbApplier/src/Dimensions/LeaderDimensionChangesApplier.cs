/*
 * Applies comparison changes to leader dimensions matched by "LeaderDimension". After the shared
 * dimension properties, it writes Dot as a boolean, DotSize as a coordinate and Shape as a TShape
 * value. All of these writes happen within one BeginModify/EndModify bracket.
 */
using System.Collections.Generic;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using TeldeZa.Contracts;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Dimensions;

internal class LeaderDimensionChangesApplier : DimensionChangesApplier
{
    public LeaderDimensionChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "LeaderDimension";
    }

    protected override TViewableObjectID ViewableObjectID => TViewableObjectID.eViewableObject_LeaderDimension;

    protected override TDimensionKind DimensionKind => TDimensionKind.eLeaderDimension;

    protected override bool SetDimensionProperties(ICMP_ObjectDifference changes, IPCB_Dimension dim,
        IEnumerable<ICMP_PropertyValue> propertyValues)
    {
        // Any other dimension type returns false, and the caller logs the add or update as failed.
        if (dim is not IPCB_LeaderDimension leaderDimension) return false;

        dim.BeginModify();
        try
        {
            // The shared setter counts as one success, and Dot, DotSize and Shape each add one
            // when their helper reports success.
            int rc = base.SetDimensionProperties(changes, dim, propertyValues) ? 1 : 0;
            
            foreach (var propValue in propertyValues)
            {
                switch (propValue.GetName())
                {
                    // The dot flag and its size are separate properties, and each is counted on
                    // its own.
                    case PropertyNames.Dot:
                        {
                            if (SetBoolValue(changes, propValue,
                                    value => leaderDimension.SetState_Dot(value)))
                            {
                                rc++;
                            }
                        }
                        break;
                    
                    case PropertyNames.DotSize:
                        {
                            if (SetCoordValue(changes, propValue,
                                    value => leaderDimension.SetState_DotSize(value)))
                            {
                                rc++;
                            }
                        }
                        break;
                    
                    case PropertyNames.Shape:
                        {
                            // Shape text is converted to TShape and counted only when SetEnumValue
                            // reports success.
                            if (SetEnumValue<TShape>(changes, propValue,
                                    value => leaderDimension.SetState_Shape(value)))
                            {
                                rc++;
                            }
                        }
                        break;
                }
            }

            // Example: if the shared setter fails but Dot and DotSize both apply, rc is 2 and the
            // call succeeds.
            return rc > 0;
        }
        finally
        {
            // EndModify runs in finally so a throwing setter cannot leave the dimension open.
            dim.EndModify();
        }
    }
}
