/*
 * Applies added, removed and updated FromTo differences to the destination board. Each FromTo it
 * creates is kept in a dictionary keyed by handle, so later remove and update differences can find
 * it. Adding creates a FromTo primitive, copies the difference's property values onto it through
 * SetFromToProperties, tags it with the difference's handle and puts it on the board. Removing and
 * updating look the object up by handle, and every outcome is reported through LogWithCallback.
 */
using System.Collections.Generic;
using System.Linq;
using RT_PCB;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_ClientServerInterface;
using TeldeZa.Helpers;
using TeldeZa.Contracts;

namespace Melnotro.ChangesApplier.Pcb.Appliers;

/// <summary>
/// Applies item differences of FromTo objects to the destination board.
/// </summary>
internal class FromToChangesApplier : BaseChangesApplier
{
#region Fields

    /// <summary>
    /// Only HandleAddObject of this instance fills this dictionary, so remove and update cannot
    /// find FromTo objects that were on the board before this applier ran. HandleRemoveObject
    /// leaves the entry in place after taking the object off the board.
    /// </summary>
    private Dictionary<string, IPCB_FromTo> fromToDict = new Dictionary<string, IPCB_FromTo>();

#endregion

#region Constructors

    public FromToChangesApplier(IClient client, ILogger? logger = null)
            : base(client, logger) { }

#endregion

#region IChangesApplier overrides

    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "FromTo";
    }

#endregion IChangesApplier overrides

#region BaseChangesApplier overrides

    private IPCB_FromTo? FindFromToByHandle(string handle)
    {
        return fromToDict.TryGetValue(handle, out var fromTo) ? fromTo : null;
    }

    /// <summary>
    /// An empty handle is rejected first because the handle is both the dictionary key and the tag
    /// written onto the new primitive.
    /// </summary>
    protected override void HandleAddObject(ICMP_ObjectDifference changes, object? parentObject = null)
    {
        if (string.IsNullOrEmpty(changes.GetHandle()))
        {
            LogWithCallback(changes,
                    false,
                    ErrorCodes.InvalidArgument,
                    $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");
            return;
        }

        // Read into a list once, so the emptiness check here and the loop inside
        // SetFromToProperties see the same values.
        var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();
        var fromTo = (EdpHelper.CreatePrimitive(Client, TObjectId.eFromToObject) as IPCB_FromTo)!;
        // With no property values the object is still added. With values but none applied, the new
        // primitive is never tagged, registered or put on the board.
        if (propertyValues.Any() && !SetFromToProperties(changes, fromTo, propertyValues))
        {
            LogWithCallback(changes,
                    false,
                    ErrorCodes.UnknownError,
                    $"Cannot add \"{changes.GetDisplayText()}\"");
            return;
        }
        // Tagging, registering and adding happen only after the properties succeed, so a failed
        // add leaves nothing in the dictionary or on the board.
        PcbHandles.SetHandle(fromTo, changes.GetHandle());
        fromToDict[changes.GetHandle()] = fromTo;
        DestinationBoard.AddPCBObject(fromTo);
        HasModifications = true;

        LogWithCallback(changes,
                true,
                ErrorCodes.Success,
                $"\"{changes.GetDisplayText()}\" added");
    }

    protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object? parentObject = null)
    {
        var fromTo = FindFromToByHandle(changes.GetHandle());
        if (fromTo is null)
        {
            LogWithCallback(changes,
                    false,
                    ErrorCodes.TargetNotFound,
                    $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
            return;
        }

        DestinationBoard.RemovePCBObject(fromTo);
        HasModifications = true;

        LogWithCallback(changes,
                true,
                ErrorCodes.Success,
                $"\"{changes.GetDisplayText()}\" removed");
    }

    protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object? parentObject = null)
    {
        var fromTo = FindFromToByHandle(changes.GetHandle());

        if (fromTo is null)
        {
            LogWithCallback(changes,
                    false,
                    ErrorCodes.TargetNotFound,
                    $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
            return;
        }

        // Only the changed properties are turned into values.
        var propertyValues = DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();
        // The result is ignored, so the update is logged as a success and HasModifications is set
        // even when no property was applied.
        SetFromToProperties(changes, fromTo, propertyValues);
        HasModifications = true;

        LogWithCallback(changes,
                true,
                ErrorCodes.Success,
                $"\"{changes.GetDisplayText()}\" updated");
    }

    /// <summary>
    /// Returns true when at least one property was written, and the base properties handled by
    /// SetBaseProperties count as one. An empty list returns false before a modify block is opened.
    /// </summary>
    private bool SetFromToProperties(ICMP_ObjectDifference changes, IPCB_FromTo fromTo, IEnumerable<ICMP_PropertyValue> propertyValues)
    {
        if (!propertyValues.Any())
        {
            return false;
        }

        // EndModify sits in the finally block, so the modify bracket is closed even when a setter
        // throws.
        fromTo.BeginModify();
        try
        {
            var numSetProperties = SetBaseProperties(changes, fromTo, propertyValues) ? 1 : 0;

            foreach (var propertyValue in propertyValues)
            {
                switch (propertyValue.GetName())
                {
                case PropertyNames.FromPad:
                    fromTo.SetState_FromPad(propertyValue.GetValue());
                    numSetProperties++;
                    break;

                case PropertyNames.ToPad:
                    fromTo.SetState_ToPad(propertyValue.GetValue());
                    numSetProperties++;
                    break;

                case PropertyNames.NetName:
                    fromTo.SetState_NetName(propertyValue.GetValue());
                    numSetProperties++;
                    break;

                // Unmodifiable properties (read-only) which can be ignored by the setter

                case PropertyNames.Layer:
                case PropertyNames.Net:
                case PropertyNames.UniqueId:
                case PropertyNames.UnionIndex:
                case PropertyNames.IsTearDrop:
                case "Expansion.SolderMask.Mode":
                case "Expansion.SolderMask":
                case "Expansion.PasteMask.Mode":
                case "Expansion.PasteMask":
                case PropertyNames.IsKeepOut:
                case PropertyNames.IsKeepOutForTrack:
                case PropertyNames.IsKeepOutForTHPad:
                case PropertyNames.IsKeepOutForCopper:
                case PropertyNames.IsKeepOutForSMDPad:
                case PropertyNames.IsKeepOutForVia:
                    break;

                // Unknown properties are logged as NotImplemented, but they neither stop the loop
                // nor count toward the result.
                default:
                    LogWithCallback(changes,
                            false,
                            ErrorCodes.NotImplemented,
                            $"Applier for property \"{propertyValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                    break;
                }
            }

            // Example: Layer and UniqueId alone, with SetBaseProperties returning false, give 0,
            // so an add of that difference fails. Adding NetName gives 1, and the add succeeds.
            return numSetProperties > 0;
        }
        finally
        {
            fromTo.EndModify();
        }
    }

#endregion BaseChangesApplier overrides
}
