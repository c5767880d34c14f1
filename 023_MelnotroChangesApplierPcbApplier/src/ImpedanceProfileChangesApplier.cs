/*
 * Applies added, removed and updated impedance-profile differences to the master layer stack of
 * the destination board, and hands nested trace-impedance differences to a child applier. Profiles
 * are found by scanning the board's profiles for a matching handle on each call, so no lookup
 * state is kept. Adding and updating process the child differences first, with the profile as
 * their parent, and only then write the profile's own properties. A failed add removes the profile
 * it just created from the master stack.
 */
using System.Linq;
using System.Collections.Generic;
using RT_PCB;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_ClientServerInterface;
using TeldeZa.Helpers;
using TeldeZa.Contracts;

namespace Melnotro.ChangesApplier.Pcb.Appliers;

/// <summary>
/// Applies item differences of Impedance profiles to the destination board.
/// </summary>
internal class ImpedanceProfileChangesApplier : BaseWithChildrenChangesApplier
{
#region Constructors

    public ImpedanceProfileChangesApplier(IClient client, ILogger? logger = null)
            : base(client, logger) { }

#endregion

#region IChangesApplier overrides

    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "ImpedanceProfile";
    }

#endregion IChangesApplier overrides

#region BaseChangesApplier overrides

    /// <summary>
    /// Scans the profiles on every call and returns the first whose handle matches, or null.
    /// </summary>
    private IPCB_ImpedanceProfile? FindImpedanceProfileByHandle(string handle)
    {
        return EdpHelper.GetImpedanceProfiles(DestinationBoard)
            .Where(i => PcbHandles.GetHandle(i) == handle)
            .FirstOrDefault();
    }

    protected override void RegisterChildrenAppliers()
    {
        // Base registration runs first, so any appliers it adds come before the trace-impedance
        // applier in the list.
        base.RegisterChildrenAppliers();
        ChildrenAppliers.Add(new TraceImpedanceChangesApplier(Client, Logger));
    }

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

        // The null-forgiving cast assumes the master stack implements IPCB_MasterLayerStack2,
        // which is the type used here to create and remove profiles.
        var masterStack = (DestinationBoard.GetState_MasterStack() as IPCB_MasterLayerStack2)!;
        // The difference's handle is passed as the new profile's id.
        var impProfile = masterStack.CreateImpedanceProfileWithId(changes.GetHandle());

        // Children are applied before properties. If the properties then fail, the children have
        // already been processed against a profile that is about to be removed.
        ProcessChildren(GetChildrenChanges(changes), impProfile);
        var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();
        // With no property values the profile is kept. With values but none applied, it is removed
        // from the master stack again.
        if (propertyValues.Any() && !SetImpedanceProfileProperties(changes, impProfile, propertyValues))
        {
            masterStack.RemoveImpedanceProfile(impProfile);
            LogWithCallback(changes,
                    false,
                    ErrorCodes.UnknownError,
                    $"Cannot add \"{changes.GetDisplayText()}\"");
            return;
        }
        HasModifications = true;

        LogWithCallback(changes,
                true,
                ErrorCodes.Success,
                $"\"{changes.GetDisplayText()}\" added");
    }

    protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object? parentObject = null)
    {
        var impProfile = FindImpedanceProfileByHandle(changes.GetHandle());
        if (impProfile is null)
        {
            LogWithCallback(changes,
                    false,
                    ErrorCodes.TargetNotFound,
                    $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
            return;
        }

        var masterStack = (DestinationBoard.GetState_MasterStack() as IPCB_MasterLayerStack2)!;
        masterStack.RemoveImpedanceProfile(impProfile);
        HasModifications = true;

        LogWithCallback(changes,
                true,
                ErrorCodes.Success,
                $"\"{changes.GetDisplayText()}\" removed");
    }

    protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object? parentObject = null)
    {
        var impProfile = FindImpedanceProfileByHandle(changes.GetHandle());

        if (impProfile is null)
        {
            LogWithCallback(changes,
                    false,
                    ErrorCodes.TargetNotFound,
                    $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
            return;
        }

        ProcessChildren(GetChildrenChanges(changes), impProfile);
        var propertyValues = DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();
        // The return value is ignored, so the update is reported as a success even when none of
        // the changed properties was applied.
        SetImpedanceProfileProperties(changes, impProfile, propertyValues);

        HasModifications = true;

        LogWithCallback(changes,
                true,
                ErrorCodes.Success,
                $"\"{changes.GetDisplayText()}\" updated");
    }

    /// <summary>
    /// This setter has no modify bracket, no base-property pass and no list of ignored read-only
    /// names, unlike the FromTo and layer stack table setters, so every name not matched below is
    /// logged as NotImplemented.
    /// </summary>
    private bool SetImpedanceProfileProperties(ICMP_ObjectDifference changes, IPCB_ImpedanceProfile impProfile, IEnumerable<ICMP_PropertyValue> propertyValues)
    {
        if (!propertyValues.Any())
        {
            return false;
        }

        var numSetProperties = 0;
        foreach (var propertyValue in propertyValues)
        {
            var name = propertyValue.GetName();

            switch (name)
            {
            case "DisplayName":
                impProfile.SetState_DisplayName(propertyValue.GetValue());
                numSetProperties++;
                continue;

            // Description is written to the profile's name, while DisplayName above goes to its
            // display name.
            case PropertyNames.Description:
                impProfile.SetState_Name(propertyValue.GetValue());
                numSetProperties++;
                continue;

            case PropertyNames.TargetImpedance:
                // The typed helpers receive the setter as a callback, and the count rises only
                // when the helper reports success.
                if (SetDoubleValue(changes, propertyValue, value => impProfile.SetState_Impedance(value)))
                {
                    numSetProperties++;
                }
                continue;

            case PropertyNames.TargetTolerance:
                if (SetDoubleValue(changes, propertyValue, value => impProfile.SetState_ImpedanceTolerance(value)))
                {
                    numSetProperties++;
                }
                continue;

            case PropertyNames.IsDiffPair:
                if (SetBoolValue(changes, propertyValue, value => impProfile.SetState_IsDiffPair(value)))
                {
                    numSetProperties++;
                }
                continue;

            case PropertyNames.IsCoplanar:
                if (SetBoolValue(changes, propertyValue, value => impProfile.SetState_IsCoplanar(value)))
                {
                    numSetProperties++;
                }
                continue;

            default:
                LogWithCallback(changes,
                        false,
                        ErrorCodes.NotImplemented,
                        $"Applier for property \"{propertyValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                // A continue inside the switch moves on to the next property, just as a break
                // would here.
                continue;
            }
        }

        // Example: a TargetImpedance value the helper rejects plus one unknown name give 0 and
        // false, and an add then removes the profile.
        return numSetProperties > 0;
    }

#endregion BaseChangesApplier overrides
}
