/*
 * Applies "Net" differences to the destination board. An add creates a new net primitive, fills
 * its properties, tags it with the difference's handle and registers it through AddNewNet and the
 * board. Remove and update find the net by handle through FindNetByHandle. Property writes run
 * inside BeginModify and EndModify on the net, starting with the shared base properties and then
 * the net-specific ones. Each outcome is reported with LogWithCallback, and HasModifications is
 * set on success.
 */
using RT_ClientServerInterface;
using RT_Comparison.Helpers;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Helpers;
using DM;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    internal class NetChangesApplier : BaseChangesApplier
    {
        public NetChangesApplier(IClient client, ILogger? logger = null)
            : base(client, logger)
        {
        }

        public override bool IsSupportedObjectKind(string objectKind)
        {
            return (objectKind == "Net");
        }

        protected override void HandleAddObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            if (string.IsNullOrEmpty(changes.GetHandle()))
            {
                LogWithCallback(changes, false, "InvalidArgument", $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");
                return;
            }

            var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();
            // The net is created and filled before it touches the board, so if property
            // application fails it is never added.
            var net = EdpHelper.CreatePrimitive(Client, TObjectId.eNetObject) as IPCB_Net;
            // An add with no properties skips SetNetProperties and still creates and adds the net.
            if (propertyValues.Any() && (!SetNetProperties(changes, net!, propertyValues)))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot add \"{changes.GetDisplayText()}\"");
                return;
            }

            // The handle is set before the net is registered, so later remove and update calls can
            // find this net by its handle.
            PcbHandles.SetHandle(net!, changes.GetHandle());

            AddNewNet(net!);

            DestinationBoard!.AddPCBObject(net);

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" added");
        }

        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            var net = FindNetByHandle(changes.GetHandle());
            if (net == null)
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // The net is taken off the board as a whole object, with no property changes made
            // first.
            DestinationBoard!.RemovePCBObject(net);

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" removed");
        }

        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            var net = FindNetByHandle(changes.GetHandle());
            if (net == null)
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            var propertyValues = DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();
            // The result of SetNetProperties is not checked, so the update is logged as success
            // even when no property changed.
            SetNetProperties(changes, net!, propertyValues);

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" updated");
        }

        /// <summary>
        /// Returns true when SetBaseProperties reported a change or when any net-specific property
        /// was applied. For example, a changed "Color" alone gives a count of 1 and returns true.
        /// </summary>
        private bool SetNetProperties(ICMP_ObjectDifference changes, IPCB_Net net, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            if (!propertyValues.Any())
            {
                return false;
            }

            net.BeginModify();
            try
            {

                // SetBaseProperties sees the whole list first and adds at most 1 to the count,
                // however many base properties it sets.
                int modifications = (SetBaseProperties(changes, net, propertyValues)) ? 1 : 0;
                foreach (var propertyValue in propertyValues)
                {
                    string name = propertyValue.GetName();
                    switch (name)
                    {
                        case "Name":
                            net.SetState_Name(propertyValue.GetValue());
                            modifications++;
                            break;
                        case "Color":
                            // Color is parsed as an int and cast to uint, so in an unchecked
                            // context a value of -1 becomes 4294967295.
                            if (SetIntValue(changes, propertyValue, value => net.SetState_Color((uint)value)))
                            {
                                modifications++;
                            }
                            break;
                        case "HideConnections":
                            // The hide flags are inverted: "HideConnections" true calls
                            // SetState_ConnectsVisible(false), and "HideJumpers" works the same
                            // way for jumpers.
                            if (SetBoolValue(changes, propertyValue, value => net.SetState_ConnectsVisible(!value)))
                            {
                                modifications++;
                            }
                            break;
                        case "HideJumpers":
                            if (SetBoolValue(changes, propertyValue, value => net.SetState_JumpersVisible(!value)))
                            {
                                modifications++;
                            }
                            break;
                        case "RemoveLoops":
                            if (SetBoolValue(changes, propertyValue, value => net.SetState_LoopRemoval(value)))
                            {
                                modifications++;
                            }
                            break;
                        // These names are accepted silently, with no change to the net and no
                        // NotImplemented log.
                        case "Delay":
                        case "Layer":
                        case "MinWidth":
                        case "MaxWidth":
                        case "PinCount":
                        case "ViaCount":
                        case "ArcCount":
                        case "Geometry":
                        case "UniqueId":
                        case "TrackCount":
                        case "RoutedLength":
                        case "Net":
                            break;
                        default:
                            LogWithCallback(changes, false, "NotImplemented", $"Applier for property \"{propertyValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                            break;
                    }
                }

                return modifications > 0;
            }
            finally
            {
                // Pairs with BeginModify and, being in finally, runs on every exit, including the
                // return and any exception.
                net.EndModify();
            }
        }
    }
}
