/*
 * Applies add, remove and update changes to xsignals, the pin pair objects held by the destination
 * board's pin pairs manager, and matches them by handle. Adding builds a new pair from the "Pins"
 * property, stamps it with the change's handle and then applies the other properties. Removing
 * deletes the matching pair through the manager. Updating finds the pair by handle; when the pins
 * changed, it replaces the pair with a new one that inherits name, color and color override, then
 * sets the handle again. Property writes go through SetXSignalProperties inside
 * BeginModify/EndModify, and each successful change sets HasModifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using TeldeZa.Helpers;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    /// <summary>
    /// Applier for changes in XSignal (Explorer) objects.
    /// </summary>
    internal class XSignalChangesApplier : BaseChangesApplier
    {
        /// <inheritdoc cref="BaseChangesApplier.BaseChangesApplier(IClient, ILogger?)"/>
        public XSignalChangesApplier(IClient client, ILogger? logger = null) : base(client, logger) { }

        /// <inheritdoc/>
        public override bool IsSupportedObjectKind(string objectKind)
        {
            // Only changes whose object kind is exactly "XSignal" are routed here.
            return objectKind == "XSignal";
        }

        /// <summary>
        /// Finds a destination xsignal pair by handle.
        /// </summary>
        /// <param name="handle">XSignal pair handle to find.</param>
        /// <returns>Founded xsignal object.</returns>
        private IPCB_PinPair? FindXSignalByHandle(string handle)
        {
            // Walks every xsignal on the destination board and compares its handle string with the
            // requested one. The first match wins, and null means no pair carries that handle.
            return DestinationBoard.GetXSignals()
                .Where(s => (s as IPCB_Primitive).GetHandle() == handle)
                .FirstOrDefault();
        }

        /// <inheritdoc/>
        protected override void HandleAddObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            // The handle is checked first because it is stamped on the new pair, and later
            // removals and updates find the pair only by that handle.
            if (string.IsNullOrEmpty(changes.GetHandle()))
            {
                LogWithCallback(
                    changes,
                    false,
                    "InvalidArgument",
                    $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");
                return;
            }

            // Add new xsignal
            List<ICMP_PropertyValue> properties = changes.EnumeratePropertyValues().ToList();
            // Both the value and the metadata of the same "Pins" property are read, and either one
            // can describe the pins.
            string? pins = properties.FindPropertyByName("Pins")?.GetValue();
            string? pinsDescriptors = properties.FindPropertyByName("Pins")?.GetMetadata();
            // The add fails only when both are null or empty.
            if (string.IsNullOrEmpty(pinsDescriptors) && string.IsNullOrEmpty(pins))
            {
                LogWithCallback(
                    changes,
                    false,
                    "InvalidArgument",
                    $"Cannot add \"{changes.GetDisplayText()}\" because metadata is empty");
                return;
            }

            IPCB_PinPair? xsignal = null;
            // When the metadata is empty, the property value is split into pin descriptors;
            // otherwise the metadata is split and used as pin unique ids. Metadata therefore takes
            // precedence when both are present.
            if (string.IsNullOrEmpty(pinsDescriptors))
            {
                xsignal = CreatePinPairFromPinsDescriptors(pins!);
            }
            else
            {
                xsignal = CreatePinPairFromPins(pinsDescriptors);
            }
            // Null comes back when the pins manager created no pair from the joined list.
            if (xsignal == null)
            {
                LogWithCallback(
                    changes,
                    false,
                    "UnknownError",
                    $"Cannot add \"{changes.GetDisplayText()}\"");
                return;
            }
            (xsignal as IPCB_Primitive).SetHandle(changes.GetHandle());

            // Process properties
            if (properties.Any() && !SetXSignalProperties(changes, xsignal!, properties))
            {
                // Pins is in the list but SetXSignalProperties skips it, so this error is logged
                // when none of Name, Color or OverrideColor was applied. By this point the new
                // pair already exists and carries its handle.
                LogWithCallback(
                    changes,
                    false,
                    "UnknownError",
                    $"Cannot add \"{changes.GetDisplayText()}\"");
                return;
            }

            // Set only on the success path, after the pair exists and its properties were applied.
            HasModifications = true;
            LogWithCallback(
                changes,
                true,
                "Success",
                $"\"{changes.GetDisplayText()}\" added");
        }

        /// <inheritdoc/>
        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            // Find xsignal object for removing
            IPCB_PinPair? xsignal = FindXSignalByHandle(changes.GetHandle());
            // A missing pair is logged as TargetNotFound and the board is left unchanged.
            if (xsignal == null)
            {
                LogWithCallback(
                    changes,
                    false,
                    "TargetNotFound",
                    $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // Remove object.
            DestinationBoard.GetState_PinPairsManager().Delete(xsignal);
            // Deletion goes through the same pins manager that creates the pairs.
            HasModifications = true;
            LogWithCallback(
                changes,
                true,
                "Success",
                $"\"{changes.GetDisplayText()}\" removed");
        }

        /// <inheritdoc/>
        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            // Find xsignal object for updating
            IPCB_PinPair? xsignal = FindXSignalByHandle(changes.GetHandle());
            // As with removal, a missing pair is logged as TargetNotFound and nothing is modified.
            if (xsignal == null)
            {
                LogWithCallback(
                    changes,
                    false,
                    "TargetNotFound",
                    $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // Process attributes
            List<ICMP_PropertyValue> properties = changes.EnumeratePropertyDifferences().ConvertToPropertyValues().ToList();

            // If needed to set pins - create new xsignal instead the found xsignal
            ICMP_PropertyValue? pinsProperty = properties.Where(p => p.GetName() == "Pins").FirstOrDefault();
            // A changed Pins property is not written in place. Instead, the found pair is replaced
            // by a new one built from the property's metadata, which is read as unique ids.
            if (pinsProperty != null)
            {
                // RecreateXSignalWithNewPins returns the original pair when creation fails, so the
                // handle assignment that follows then targets the existing pair.
                xsignal = RecreateXSignalWithNewPins(xsignal, pinsProperty?.GetMetadata());
                (xsignal as IPCB_Primitive).SetHandle(changes.GetHandle());
            }

            // Pins is skipped inside SetXSignalProperties, so only Name, Color and OverrideColor
            // are written here. The success log below follows whatever this call returns.
            SetXSignalProperties(changes, xsignal!, properties);
            HasModifications = true;
            LogWithCallback(
                changes,
                true,
                "Success",
                $"\"{changes.GetDisplayText()}\" updated");
        }

        /// <summary>
        /// Creates new XSignal pair from list of pins' unique ids.
        /// </summary>
        /// <param name="pinUniqueIds">List of pins' unique ids.</param>
        /// <returns>Created pin pair.</returns>
        private IPCB_PinPair? CreatePinPairFromPins(string pinUniqueIds)
        {
            // An empty id list creates nothing. Callers treat null as failure, or, in
            // RecreateXSignalWithNewPins, keep the old pair.
            if (string.IsNullOrEmpty(pinUniqueIds))
            {
                return null;
            }

            // Trim whitespaces from pins ids
            List<string> pinIds = pinUniqueIds.Split(',').Select(s => s.Trim()).ToList();

            // The ids are rejoined with '|' before they reach CreateFromPinsUniqueIDs, e.g. "a1,
            // b2" becomes "a1|b2".
            return DestinationBoard
                .GetState_PinPairsManager()
                .CreateFromPinsUniqueIDs(string.Join("|", pinIds));
        }

        /// <summary>
        /// Creates new XSignal pair from list of pins' 'designator-component' descriptors.
        /// </summary>
        /// <param name="pinsDescriptors">List of pins' 'designator-component' descriptors.</param>
        /// <returns>Created pin pair.</returns>
        private IPCB_PinPair? CreatePinPairFromPinsDescriptors(string pinsDescriptors)
        {
            // Empty input returns null without calling the manager.
            if (string.IsNullOrEmpty(pinsDescriptors))
            {
                return null;
            }

            // Trim whitespaces from pins descriptors
            IEnumerable<string> pins = pinsDescriptors.Split(',').Select(s => s.Trim());

            // Uses the same ',' to '|' conversion as for unique ids, but passes the result to
            // CreateFromPinsDescriptors.
            return DestinationBoard
                .GetState_PinPairsManager()
                .CreateFromPinsDescriptors(string.Join("|", pins));
        }

        /// <summary>
        /// Recreate XSignal with new pins.
        /// </summary>
        /// <param name="sourceXSignal">Source XSignal object.</param>
        /// <param name="pinUniqueIds">Pins unique ids to recreate.</param>
        /// <returns>New XSignal suitable with new pins.</returns>
        private IPCB_PinPair? RecreateXSignalWithNewPins(IPCB_PinPair sourceXSignal, string? pinUniqueIds)
        {
            // Name, color and override flag are read here because the source pair is deleted below
            // and these values are copied onto the replacement.
            string name = sourceXSignal.GetState_Name();
            uint color = sourceXSignal.GetState_Color();
            bool overrideColor = sourceXSignal.GetState_OverrideColorForDraw();

            IPCB_PinPair? pairs = CreatePinPairFromPins(pinUniqueIds!);
            // If the new pair cannot be created, the source is returned untouched and is not
            // deleted.
            if (pairs == null)
            {
                return sourceXSignal;
            }

            // Remove source object
            DestinationBoard.GetState_PinPairsManager().Delete(sourceXSignal);
            // The copied state keeps the replacement matching the original; its handle is set by
            // the caller.
            pairs.SetState_Name(name);
            pairs.SetState_Color(color);
            pairs.SetState_OverrideColorForDraw(overrideColor);

            return pairs;
        }

        /// <summary>
        /// Sets xsignal object properties.
        /// </summary>
        /// <param name="changes">Source changes.</param>
        /// <param name="xsignal">Xsignal object.</param>
        /// <param name="propertyValues">Property values of xsignal.</param>
        /// <returns>True if at least one property was set. False otherwise.</returns>
        private bool SetXSignalProperties(ICMP_ObjectDifference changes, IPCB_PinPair xsignal, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            // An empty list counts as success and issues no BeginModify.
            if (!propertyValues.Any())
            {
                return true;
            }

            // BeginModify is matched by EndModify in the finally block, so the modification is
            // closed even if a setter throws.
            xsignal.CastToPrimitive().BeginModify();

            try
            {
                // Counts only properties actually applied; skipped and unknown names do not count.
                int successCount = 0;
                foreach (ICMP_PropertyValue? prop in propertyValues)
                {
                    switch (prop.GetName())
                    {
                        case "Name":
                            // Name is taken from the raw value without parsing and always counts
                            // as applied.
                            xsignal.SetState_Name(prop.GetValue());
                            successCount++;
                            break;
                        case "Color":
                            // The parsed int is cast to uint before it is stored as the color.
                            if (SetIntValue(changes, prop, (value) => xsignal.SetState_Color((uint)value)))
                            {
                                successCount++;
                            }
                            break;
                        case "OverrideColor":
                            if (SetBoolValue(changes, prop, (value) => xsignal.SetState_OverrideColorForDraw(value)))
                            {
                                successCount++;
                            }
                            break;
                        // Skip read-only properties
                        case "Pins":
                        case "Layer":
                        case "Length":
                        case "RoutedLength":
                        case "UnroutedLength":
                        case "PinPackageLength":
                        case "Net":
                        case "UniqueId":
                            break;
                        default:
                            // Unknown names are logged as NotImplemented, but the remaining
                            // properties are still processed.
                            LogWithCallback(
                                changes,
                                false,
                                "NotImplemented",
                                $"Applier for property \"{prop.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                            break;
                    }
                }

                // True once any single property was applied, even if others failed.
                return successCount > 0;
            }
            finally
            {
                xsignal.CastToPrimitive().EndModify();
            }
        }
    }
}
