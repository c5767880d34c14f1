/*
 * Applies comparison changes to angular dimensions on the destination board. It claims only the
 * "AngularDimension" object kind, and new objects are created with the angular dimension kind
 * through the inherited add path. Property writes first run the shared dimension setter and then
 * add Radius and Sector, all inside one BeginModify/EndModify bracket.
 */
using System.Collections.Generic;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using TeldeZa.Contracts;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Dimensions;

internal class AngularDimensionChangesApplier : DimensionChangesApplier
{
    public AngularDimensionChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "AngularDimension";
    }

    protected override TViewableObjectID ViewableObjectID => TViewableObjectID.eViewableObject_AngularDimension;

    protected override TDimensionKind DimensionKind => TDimensionKind.eAngularDimension;

    protected override bool SetDimensionProperties(ICMP_ObjectDifference changes, IPCB_Dimension dim,
        IEnumerable<ICMP_PropertyValue> propertyValues)
    {
        // Any other dimension type returns false here, and the caller then logs the add or update
        // as failed.
        if (dim is not IPCB_AngularDimension angularDimension) return false;

        dim.BeginModify();
        try
        {
            // The shared setter's result counts as one success, and each angular property below
            // that applies adds one more, so an rc of 0 means nothing was written.
            int rc = base.SetDimensionProperties(changes, dim, propertyValues) ? 1 : 0;
            
            foreach (var propValue in propertyValues)
            {
                switch (propValue.GetName())
                {
                    case PropertyNames.Radius:
                        {
                            // Radius is parsed as a coordinate and Sector as an integer; each is
                            // counted only when its setter helper reports success.
                            if (SetCoordValue(changes, propValue,
                                    value => angularDimension.SetState_Radius(value)))
                            {
                                rc++;
                            }
                        }
                        break;
                    
                    case PropertyNames.Sector:
                        {
                            if (SetIntValue(changes, propValue,
                                    value => angularDimension.SetState_Sector(value)))
                            {
                                rc++;
                            }
                        }
                        break;
                }
            }

            // Example: if every shared property fails but Sector parses, rc becomes 1 and the call
            // reports success.
            return rc > 0;
        }
        finally
        {
            // EndModify runs in finally, so the dimension leaves modify mode even if a setter
            // throws.
            dim.EndModify();
        }
    }
}
