/*
 * Applies comparison changes to baseline dimensions matched by "BaselineDimension". It writes the
 * shared dimension properties first and then Angle and the TextLocations list. TextLocations
 * arrives as text metadata and is parsed into one text point per index. Every write in one call
 * sits inside a single BeginModify/EndModify bracket.
 */
using System;
using System.Collections.Generic;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using TeldeZa.Contracts;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Dimensions;

internal class BaselineDimensionChangesApplier : DimensionChangesApplier
{
    public BaselineDimensionChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "BaselineDimension";
    }

    protected override TViewableObjectID ViewableObjectID => TViewableObjectID.eViewableObject_BaselineDimension;

    protected override TDimensionKind DimensionKind => TDimensionKind.eBaselineDimension;

    /// <summary>
    /// The metadata holds semicolon-separated entries, each made of two space-separated
    /// coordinates; for example, "10 20;30 40" writes location 0 and location 1, provided each
    /// coordinate text parses.
    /// </summary>
    private bool SetTextLocations(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue,
        IPCB_BaselineDimension baseline)
    {
        string[] points = propValue.GetMetadata().Split(';');
        // The count is set from the number of entries before any entry is written, so malformed or
        // unparsable entries still take up a slot.
        baseline.SetState_TextLocationsCount(points.Length);
        for (int i = 0; i < points.Length; i++)
        {
            var coords = points[i].Trim()?.Split(' ');
            // An entry that does not split into exactly two tokens is skipped without a log.
            if (coords is { Length: 2 })
            {
                var loc = new TCoordPoint();
                if (!TryParseCoordValue(coords[0], out loc.x) || !TryParseCoordValue(coords[1], out loc.y))
                {
                    // A parse failure is logged, and that index keeps whatever location it already
                    // had.
                    LogWithCallback(changes, false, "InvalidArgument",
                        $"Cannot parse coords \"{changes.GetDisplayText()}\"");
                }
                else
                {   
                    baseline.SetState_TextLocations(i, loc);
                }
            }
        }

        // This returns true even when entries failed to parse, so TextLocations always counts as
        // one applied property.
        return true;
    }
    
    protected override bool SetDimensionProperties(ICMP_ObjectDifference changes, IPCB_Dimension dim,
        IEnumerable<ICMP_PropertyValue> propertyValues)
    {
        // Any other dimension type returns false, and the caller then logs a failure.
        if (dim is not IPCB_BaselineDimension baseline) return false;

        dim.BeginModify();
        try
        {
            // The shared setter counts as one success; Angle and TextLocations each add one when
            // applied, and the result is true when the total is above zero.
            int rc = base.SetDimensionProperties(changes, dim, propertyValues) ? 1 : 0;
            
            foreach (var propValue in propertyValues)
            {
                switch (propValue.GetName())
                {
                    case PropertyNames.Angle:
                    {
                        if (SetAngleValue(changes, propValue, value => baseline.SetState_Angle(value)))
                        {
                            rc++;
                        }
                    }
                    break;

                    case PropertyNames.TextLocations:
                        {
                            if (SetTextLocations(changes, propValue, baseline))
                            {
                                rc++;
                            }
                        }
                        break;
                }
            }
            
            return rc > 0;
        }
        finally
        {
            // EndModify runs in finally so the bracket is closed even when parsing or a setter
            // throws.
            dim.EndModify();
        }
    }
}
