/*
 * Builds display strings for pins: a bare id, a "Pin …" label, and a bracketed designator whose
 * prefix depends on whether the pin's component belongs to a block or to a compound connection.
 * Every form appends the external net name, shown as "No net" when it is blank.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;

using Rt_SystemDesign;


namespace Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;

internal static class DescriptionHelper
{
    internal static string GetDescription(this Pin pin)
        => pin.PinId;

    /// <summary>
    /// The component designator is prefixed only for pins of a connection entry whose type is
    /// Termination. For example, pin "3" with no net gives "Pin 3 (No net)".
    /// </summary>
    internal static string GetDescription1(this Pin pin)
    {
        string terminationDescription = "";
        if (pin.GetEntry() is ConnectionEntry entry && entry.TerminationType == TerminationType.Termination)
            terminationDescription = pin.Component.Designator + " ";
        return pin != null ? $"{terminationDescription}Pin {pin.GetDescription()} ({pin.GetExternalNetDescription()})" : string.Empty;
    }

    /// <summary>
    /// The result is chosen by owner kind. Null gives empty, NoPin gives "No Connect", a pin
    /// without a component gives "[id] (net)", and other owners give the component designator plus
    /// "[id] (net)".
    /// </summary>
    internal static string GetDescription2(this Pin pin, bool withComponentOwner)
    {
        if (pin == null) return string.Empty;
        if (pin is NoPin) return "No Connect";

        string pinDesignator = $"[{pin.GetDescription()}] ({pin.GetExternalNetDescription()})";

        if (pin.Component == null) return pinDesignator;

        if (pin.Component.Owner is BlockObject)
        {
            pinDesignator = pin.Component.Designator + pinDesignator;
            if (withComponentOwner)
                pinDesignator = ((IDesignatorOwner)pin.Component.Owner).Designator + "-" + pinDesignator;
            return pinDesignator;
        }
        if (pin.Component.Owner is CompoundConnection)
        {
            var entry = pin.GetEntry();
            if (entry != null)
            {
                // A non-default termination type selects one of the termination forms. Otherwise
                // the entry's own designator is used as the prefix.
                if (entry is ConnectionEntry connectionEntry && connectionEntry.TerminationType != default)
                {
                    // When the global harness-source option is enabled, it takes precedence over
                    // the wire-termination form.
                    if (GlobalOptions.GetHarnessSourceEnabled())
                        pinDesignator = pin.Component.Designator + pinDesignator;
                    else if (connectionEntry.TerminationType == TerminationType.WireTermination)
                    {
                        // The wire-termination form replaces the pin id with the number parsed
                        // from the end of the component designator, and labels the string with the
                        // entry designator.
                        var entryNumber = ConnectionEntry.GetPostfixInteger(pin.Component.Designator);

                        pinDesignator = $"Wire termination-{connectionEntry.Designator} [{entryNumber}] ({pin.GetExternalNetDescription()})";
                    }
                    else
                        pinDesignator = pin.Component.Designator + pinDesignator;
                }
                else pinDesignator = entry.Designator + pinDesignator;
            }
            else pinDesignator = pin.Component.Designator + pinDesignator;

            // The compound connection's designator is prepended last, so it wraps whichever form
            // was chosen above.
            if (withComponentOwner)
                pinDesignator = ((CompoundConnection)pin.Component.Owner).Designator + "-" + pinDesignator;
            return pinDesignator;
        }
        return pin.Component.Designator + pinDesignator;
    }

    internal static string GetExternalNetDescription(this Pin pin)
    {
        string netName = pin.ExternalNetName;
        // A null or empty net name is shown as "No net".
        return string.IsNullOrEmpty(netName) ? "No net" : netName;
    }

}
