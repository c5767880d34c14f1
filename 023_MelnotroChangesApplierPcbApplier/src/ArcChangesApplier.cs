/*
 * Applies comparison differences of kind "Arc" to the destination board as ordinary arc
 * primitives. An arc is looked up first in the given parent object and then in arcsDict, which
 * holds each arc this instance has added. Adding reuses a found arc or creates a new primitive,
 * writes all property values, stamps the handle, and registers the arc with the board and, when
 * the parent is a group, with that group. Updating writes only the changed properties, and
 * removing takes the arc off the board. Property writes are bracketed by BeginModify and EndModify
 * and count how many setters succeeded.
 */
using System.Collections.Generic;
using System.Linq;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using TeldeZa.Helpers;

namespace Melnotro.ChangesApplier.Pcb.Appliers;

internal class ArcChangesApplier : BaseChangesApplier
{
    /// <summary>
    /// Handle-to-arc map filled by HandleAddObject; consulted only after the parent lookup returns
    /// nothing.
    /// </summary>
    private readonly Dictionary<string, IPCB_Arc> arcsDict = new();

    public ArcChangesApplier(IClient client, ILogger logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "Arc";
    }

    private IPCB_Arc FindArcByHandle(string handle, object parentObject = null)
    {
        var arc = FindInParent<IPCB_Arc>(handle, parentObject);
        if (arc != null)
        {
            return arc;
        }

        if (arcsDict.TryGetValue(handle, out var arc2))
        {
            return arc2;
        }

        return null;
    }

    protected override void HandleAddObject(ICMP_ObjectDifference changes, object parentObject = null)
    {
        if (string.IsNullOrEmpty(changes.GetHandle()))
        {
            LogWithCallback(changes, false, "InvalidArgument",
                $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");
            return;
        }

        // An existing arc with this handle is reused, so a repeated addition rewrites that arc
        // instead of creating a second one.
        var arc = FindArcByHandle(changes.GetHandle(), parentObject);
        if (arc == null)
        {
            arc = EdpHelper.CreatePrimitive(Client, TObjectId.eArcObject) as IPCB_Arc;
            // The new primitive is tied to the destination board before any property is written to
            // it.
            arc.SetState_Board(DestinationBoard);
        }

        var props = DiffHelper.EnumeratePropertyValues(changes).ToList();
        // On failure this returns before the handle is set, so a newly created arc is neither
        // stored in arcsDict nor added to the board or parent.
        if (props.Any() && !SetArcProperties(changes, arc, props))
        {
            LogWithCallback(changes, false, "UnknownError",
                $"Cannot add \"{changes.GetDisplayText()}\"");
            return;
        }

        PcbHandles.SetHandle(arc, changes.GetHandle());
        arcsDict[changes.GetHandle()] = arc;

        DestinationBoard.AddPCBObject(arc);
        // Does nothing when parentObject is null or not a group; an extension method can run on a
        // null receiver.
        parentObject.AddChildIfNeeded(arc);

        HasModifications = true;
        LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" added");
    }

    protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object parentObject = null)
    {
        var arc = FindArcByHandle(changes.GetHandle(), parentObject);
        if (arc == null)
        {
            LogWithCallback(changes, false, "TargetNotFound",
                $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
            return;
        }

        DestinationBoard.RemovePCBObject(arc);

        HasModifications = true;
        LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" removed");
    }

    protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object parentObject = null)
    {
        var arcToUpdate = FindArcByHandle(changes.GetHandle(), parentObject);
        if (arcToUpdate == null)
        {
            LogWithCallback(changes, false, "TargetNotFound",
                $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
            return;
        }

        // Unlike the addition path, only the differing properties are applied, after being
        // converted to values.
        var props = DiffHelper.EnumeratePropertyDifferences(changes).ConvertToPropertyValues().ToList();
        if (props.Any() && !SetArcProperties(changes, arcToUpdate, props))
        {
            LogWithCallback(changes, false, "UnknownError",
                $"Cannot update \"{changes.GetDisplayText()}\"");
            return;
        }

        HasModifications = true;
        LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" updated");
    }


    private bool SetArcProperties(ICMP_ObjectDifference changes,
        IPCB_Arc arc, IEnumerable<ICMP_PropertyValue> propertyValues)
    {
        if (!propertyValues.Any())
        {
            return false;
        }

        // BeginModify and EndModify wrap all setters, and the finally block makes EndModify run
        // even when a setter throws.
        arc.BeginModify();
        try
        {
            // Base properties count as a single success, however many of them were set.
            var totalSetProps = SetBaseProperties(changes, arc, propertyValues) ? 1 : 0;

            foreach (var propVal in propertyValues)
            {
                switch (propVal.GetName())
                {
                    case "Center":
                    {
                        // The lambda writes both centre coordinates; SetLocation's boolean result
                        // decides whether this counts as a success.
                        if (SetLocation(changes, propVal,
                                (x, y) =>
                                {
                                    arc.SetState_CenterX(x);
                                    arc.SetState_CenterY(y);
                                }))
                        {
                            totalSetProps++;
                        }

                        break;
                    }
                    case "Width":
                    {
                        if (SetCoordValue(changes, propVal, value => arc.SetState_LineWidth(value)))
                        {
                            totalSetProps++;
                        }

                        break;
                    }
                    case "StartAngle":
                    {
                        // The value is passed through MathHelper.ToDegrees before it is stored as
                        // the start angle; the end angle below is handled the same way.
                        if (SetDoubleValue(changes, propVal,
                                value => arc.SetState_StartAngle(MathHelper.ToDegrees(value))))
                        {
                            totalSetProps++;
                        }

                        break;
                    }
                    case "EndAngle":
                    {
                        if (SetDoubleValue(changes, propVal,
                                value => arc.SetState_EndAngle(MathHelper.ToDegrees(value))))
                        {
                            totalSetProps++;
                        }

                        break;
                    }
                    case "Radius":
                    {
                        if (SetCoordValue(changes, propVal, value => arc.SetState_Radius(value)))
                        {
                            totalSetProps++;
                        }

                        break;
                    }

                    // These names are accepted without any write and without a NotImplemented
                    // entry, so they neither add to totalSetProps nor produce a log.
                    case "Layer":
                    case "UnionIndex":
                    case "IsTearDrop":
                    case "UniqueId":
                    case "Net":
                    case "Expansion.SolderMask.Mode":
                    case "Expansion.SolderMask":
                    case "Expansion.PasteMask.Mode":
                    case "Expansion.PasteMask":
                    case "IsKeepOut":
                    case "IsKeepOutForTrack":
                    case "IsKeepOutForTHPad":
                    case "IsKeepOutForCopper":
                    case "IsKeepOutForSMDPad":
                    case "IsKeepOutForVia":
                        break;
                    default:
                        // Unknown properties are logged one by one but do not stop the loop or
                        // make the method fail on their own.
                        LogWithCallback(changes, false, "NotImplemented",
                            $"Applier for property \"{propVal.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                        break;
                }
            }

            // True when at least one setter succeeded. A list holding only a "Width" that applies
            // gives 1 and succeeds. A list holding only "Layer" and "Net" gives 0 unless
            // SetBaseProperties reports success, and the caller then logs UnknownError.
            return totalSetProps > 0;
        }
        finally
        {
            arc.EndModify();
        }
    }
}
