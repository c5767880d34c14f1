using System;
using System.Collections.Generic;
using System.Linq;

using Melnotro.Edp.Interfaces;
using Melnotro.Har.Base.ECO;
using Melnotro.Har.Base.Utils;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Objects.Container.Harness;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Tx.Logging.Extensions;
using Melnotro.UDM.QueryEngine.Base;

using NLog;

using RT_ClientServerInterface;
using RT_SchDataModel;
using RT_Workspace;

using Rt_Schematic;

using SCHInterfaces;

namespace Melnotro.Har.WiringDiagram.ECO
{
    /// <summary>
    /// Provides Engineering Change Order (ECO) operations for Harness Nets in a WiringDiagram.
    /// Handles mode-based object modification, addition, and removal within the harness context.
    /// </summary>
    public sealed class HarnessNetECO : HarnessObjectECOBase
    {
        public HarnessNetECO(ISchDocument document, IRobotManager robotManager, Action<string, TErrorLevel> addMessage) : base(document, robotManager, addMessage)
        {
        }

        #region Public Interface

        /// <summary>
        /// Adds a harness logical signal (net layout) for the specified net.
        /// Restricted mode checks that the net has at least two connections; disabled mode accepts the change.
        /// </summary>
        /// <param name="mode">The current ECO mode (Normal, Restricted, or Disabled) determining the operational context.</param>
        /// <param name="referenceNet">The net reference to be added to the ECO Modification.</param>
        /// <returns>True if the object was successfully added or the check passed; otherwise, false.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if the mode is not one of the recognized TECO_Mode values.</exception>
        public bool AddObject(TECO_Mode mode, INet referenceNet)
        {
            switch (mode)
            {
                case TECO_Mode.eECO_ValidateAction:
                    // Restricted mode only checks that at least two harness connections can be
                    // resolved, the same minimum that normal mode needs to create a signal.
                    return (GetNetConnections(Document, referenceNet).Count >= 2);
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_PerformAction:
                    return AddHarnessLogicalSignal(referenceNet);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// Removes a harness object based on the specified ECO mode and reference net.
        /// </summary>
        /// <param name="mode">The current ECO mode determining how the object is handled.</param>
        /// <param name="referenceNet">The net associated with the object to be removed.</param>
        /// <returns>True if the object was successfully removed in the specified mode; otherwise, false.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if the mode is not one of the defined TECO modes.</exception>
        public bool RemoveObject(TECO_Mode mode, INet referenceNet)
        {
            switch (mode)
            {
                case TECO_Mode.eECO_ValidateAction:
                    // Restricted removal succeeds only when the net already maps to a logical
                    // signal.
                    return ((GetHarnessLogicalSignal(referenceNet) != null));
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_PerformAction:
                    return RemoveHarnessLogicalSignal(referenceNet);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// Adds a member to an object based on the specified ECO mode and parent objects.
        /// Handles restricted and disabled modes by validating attributes, and processes standard additions.
        /// </summary>
        /// <param name="mode">The current ECO mode determining the operation's behavior.</param>
        /// <param name="referenceMember">The member object to be added; must belong to the reference parent net.</param>
        /// <param name="referenceParentNet">The parent net of the reference member object.</param>
        /// <param name="targetParentNet">The target parent object where the member will be added.</param>
        /// <returns>True if the member was successfully added based on the specified mode; otherwise, false.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if the mode is not one of the defined TECO modes.</exception>
        public bool AddMemberToObject(TECO_Mode mode, IDMObject referenceMember, INet referenceParentNet, INet targetParentNet)
        {
            switch (mode)
            {
                case TECO_Mode.eECO_ValidateAction:
                    // Restricted mode accepts member additions without checking them.
                    return true;
                case TECO_Mode.eECO_CheckSupportForAction:
                    // Disabled mode, unlike the other members here, runs a check: parameters go
                    // through the base validation and any other member is accepted.
                    return AddMemberToObject_Validate(referenceMember, targetParentNet);
                case TECO_Mode.eECO_PerformAction:
                    return AddMemberToObject_Perform(referenceMember, referenceParentNet, targetParentNet);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }
        /// <summary>
        /// Validates whether the specified member object can be added to the target parent net in the ECO context.
        /// </summary>
        /// <param name="referenceMember">The member object to validate for addition, such as a parameter.</param>
        /// <param name="targetParentNet">The target parent net where the member would be added.</param>
        /// <returns>True if the member is valid for addition; otherwise, false.</returns>
        private bool AddMemberToObject_Validate(IDMObject referenceMember, INet targetParentNet)
        {
            if (referenceMember is IParameter myParameter)
            {
                return base.AddParameterToObject(TECO_Mode.eECO_CheckSupportForAction, myParameter, targetParentNet);
            }

            return true;
        }

        /// <summary>
        /// Adds a reference member to a target parent net, handling both parameters and other child objects.
        /// </summary>
        /// <param name="referenceMember">The member to add, which may be a parameter or a general object.</param>
        /// <param name="referenceParentNet">The source parent net containing the reference member.</param>
        /// <param name="targetParentNet">The target parent net to which the member is added.</param>
        /// <returns>True if the member was successfully added; otherwise false.</returns>
        private bool AddMemberToObject_Perform(IDMObject referenceMember, INet referenceParentNet, INet targetParentNet)
        {
            if(referenceMember is IParameter myParameter)
            {
                return base.AddParameterToObject(TECO_Mode.eECO_PerformAction, myParameter, targetParentNet);
            }
            else
            {
                // Any non-parameter member re-derives the signal ends from the whole reference net
                // rather than adding that single member.
                return AddMemberToObjectHarnessLogicalSignal(referenceParentNet, targetParentNet);
            }
        }

        /// <summary>
        /// Updates the connections of the harness logical signal of the target net
        /// to the first and last connections found for the reference net.
        /// </summary>
        /// <param name="referenceParentNet">The source net containing the member object to be added.</param>
        /// <param name="targetParentNet">The target net whose logical signal is updated.</param>
        /// <returns>True if the logical signal was updated; otherwise, false.</returns>
        private bool AddMemberToObjectHarnessLogicalSignal(INet referenceParentNet, INet targetParentNet)
        {
            var connections = GetNetConnections(Document, referenceParentNet);
            if (connections.Count < 2)
            {
                return false;
            }

            var harnessSignal = GetHarnessLogicalSignal(targetParentNet);
            if (harnessSignal == null)
            {
                return false;
            }

            // Begin and end modify messages are not in a try/finally, so an exception in the
            // setters leaves the begin message unmatched.
            RobotManager?.BroadcastBeginModifyMessage(harnessSignal);
            // Only the first and last resolved connections become the signal ends; with three or
            // more connections the middle ones are ignored, e.g. five pins give ends at
            // connections 1 and 5.
            var firstConnection = connections.First();
            var lastConnection = connections.Last();

            harnessSignal.SetState_Connection1(firstConnection.physId, firstConnection.pinId);
            harnessSignal.SetState_Connection2(lastConnection.physId, lastConnection.pinId);
            RobotManager?.BroadcastEndModifyMessage(harnessSignal);

            Document.GraphicallyInvalidate();
            return true;
        }

        /// <summary>
        /// Changes a harness object in the specified ECO mode by applying modifications.
        /// Restricted and disabled modes accept the change without applying it.
        /// Normal mode applies net name and designator changes.
        /// </summary>
        /// <param name="mode">The current ECO mode determining the operational context.</param>
        /// <param name="kind">The type of modification to apply.</param>
        /// <param name="netToChange">The harness net to be updated.</param>
        /// <param name="referenceNet">The reference net providing updated attributes or values.</param>
        /// <param name="updateParameterOptions">Options for updating parameters during the change.</param>
        /// <returns>True if the change was applied successfully in the specified mode; otherwise, false.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if the mode is not one of the defined TECO modes.</exception>
        public bool ChangeObject(TECO_Mode mode, TModificationKind kind, INet netToChange, INet referenceNet, IUpdateParameterOptions updateParameterOptions)
        {
            switch (mode)
            {
                case TECO_Mode.eECO_ValidateAction:
                    return true;
                case TECO_Mode.eECO_CheckSupportForAction:
                    return true;
                case TECO_Mode.eECO_PerformAction:
                    return ChangeHarnessNet(kind, netToChange, referenceNet);
                default:
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }
        }

        /// <summary>
        /// Removes the specified member object from its parent object in the given ECO mode.
        /// </summary>
        /// <param name="mode">The ECO mode in which the removal occurs.</param>
        /// <param name="memberObject">The object to remove, expected to be a parameter.</param>
        /// <param name="parentNet">The parent object containing the member.</param>
        /// <returns>True if the member was successfully removed; otherwise false.</returns>
        public bool RemoveMemberFromObject(TECO_Mode mode, IDMObject memberObject, IDMObject parentNet)
        {
            if (memberObject is IParameter myParameter)
            {
                return (RemoveParameterFromObject(mode, myParameter, parentNet));
            }

            // Only parameters can be removed as members; any other member type reports failure in
            // every mode.
            return false;
        }
        #endregion
        #region Private Methods


        /// <summary>
        /// Removes the logical harness signal associated with the specified net if one exists.
        /// </summary>
        /// <param name="referenceNet">The net to check for an associated logical signal.</param>
        /// <returns>True if a logical signal was found and removed; otherwise, false.</returns>
        private bool RemoveHarnessLogicalSignal(INet referenceNet)
        {
            var logicalSignal = GetHarnessLogicalSignal(referenceNet);
            if (logicalSignal == null)
            {
                return false;
            }

            Document.I_UnRegisterFromDocument(logicalSignal);
            Document.GraphicallyInvalidate();

            return true;
        }

        /// <summary>
        /// Retrieves the <see cref="ISchHarnessLogicalSignal"/> associated with the specified net via its defining design object.
        /// </summary>
        /// <param name="referenceNet">The net for which to find the corresponding logical signal.</param>
        /// <returns>The matching <see cref="ISchHarnessLogicalSignal"/> instance, or null if none is found.</returns>
        private ISchHarnessLogicalSignal? GetHarnessLogicalSignal(INet referenceNet)
        {
            if (referenceNet is IDDMObject dmObject)
            {
                // The signal is reached through the owner of the net's source object, so a net not
                // derived from a design object yields null.
                return dmObject.GetSourceObject().GetOwner() as ISchHarnessLogicalSignal;
            }

            return null;
        }

        private ISchHarnessWire? GetHarnessWire(INet dmNet)
        {
            if (dmNet is IDDMObject dmObject)
            {
                return dmObject.GetSourceObject().GetOwner() as ISchHarnessWire;
            }

            return null;
        }

        /// <summary>
        /// Adds a new <see cref="ISchHarnessLogicalSignal"/> based on network connection data,<br/>
        /// if at least two connections are identified for the reference net.<br/>
        /// Retrieves connection points from the net, configures endpoints to the first and last connections,<br/>
        /// uses the full net name as the signal's text and, unless the net has an Id parameter, as its system design unique identifier,<br/>
        /// registers it in the document, and invalidates graphics for redrawing.
        /// </summary>
        /// <param name="referenceNet">The source network containing member objects used for establishing signal connections.</param>
        /// <returns>True if the logical signal was successfully added; otherwise, false if insufficient connections exist.</returns>
        private bool AddHarnessLogicalSignal(INet referenceNet)
        {
            var connections = GetNetConnections(Document, referenceNet);
            if (connections.Count < 2)
            {
                return false;
            }

            // As with components, the factory object is global and is replicated before being
            // configured and registered.
            var harnessLogicalSignal = ObjectsFactory.Instance.GetGlobalObject(TObjectId.eHarnessLogicalSignal,
                Document.GetState_UnitSystem(), 0) as ISchHarnessLogicalSignal;
            if (harnessLogicalSignal == null)
            {
                return false;
            }

            var newObject = harnessLogicalSignal.I_Replicate_ForgetOriginal() as ISchHarnessLogicalSignal;

            if (newObject == null)
            {
                return false;
            }

            var firstConnection = connections.First();
            var lastConnection = connections.Last();

            newObject.SetState_Connection1(firstConnection.physId, firstConnection.pinId);
            newObject.SetState_Connection2(lastConnection.physId, lastConnection.pinId);
            newObject.SetState_Text(referenceNet.DM_FullNetName());
            // The net's Id parameter is preferred as the system design id; the full net name is
            // used only when that parameter is absent.
            newObject.SetState_SystemDesignUniqueId(referenceNet.DM_GetStringParameterValue("Id") ?? referenceNet.DM_FullNetName());

            Document.I_RegisterInDocument(newObject);
            Document.GraphicallyInvalidate();

            return true;
        }

        /// <summary>
        /// Retrieves connection points for a reference net by matching net members to harness logical signals<br/>
        /// via shared unique IDs and pin names.
        /// </summary>
        /// <param name="document">The containing document to iterate over logical signals.</param>
        /// <param name="referenceNet">The net providing pin members for matching connections.</param>
        /// <returns>A list of tuples, each containing a physical ID and pin ID for members connected via matching unique IDs.</returns>
        private static List<(string physId, string pinId)> GetNetConnections(IBasicContainer document, INet referenceNet)
        {
            int partCount = referenceNet.DM_PinCount();
            List<(string physId, string pinId)> connections = new List<(string physId, string pinId)>();
            for (int index = 0; index < partCount; index++)
            {
                var netItem = referenceNet.DM_Pins(index);
                var referencePart = netItem?.DM_Part();
                // Pins without a part are skipped, so the result can hold fewer entries than the
                // pin count, and it keeps the net's pin order.
                if (referencePart == null)
                {
                    continue;
                }
                string pinName = netItem?.DM_PinName() ?? string.Empty;
                string referencePartDesignUniqueId = referencePart.DM_UniqueIdName();
                // The document's direct children are fetched again for every pin, so the cost
                // grows with pin count times object count.
                var harnessLogicalSignals = SchIterator.GetObjects<IGraphicalObject>(document, TLookupDepth.eLookupFirstLevel, SchDataHarnessLogicalSignal.AllowedConnectedObjects);
                foreach (var connectedObject in harnessLogicalSignals)
                {
                    var uniqueId = connectedObject.GetState_ParameterByName("SystemDesignUniqueId");
                    // Objects are matched to the pin's part through their hidden system design id
                    // parameter, compared ordinally and case-sensitively.
                    if (uniqueId != null && string.Equals(uniqueId.GetState_Text(), referencePartDesignUniqueId))
                    {
                        if (connectedObject is ISchHarnessComponent harnessComponent)
                        {
                            foreach (var pin in SchIterator.GetObjects<ISchHarnessPin>(connectedObject, TLookupDepth.eLookupFirstLevel, TObjectId.eHarnessPin))
                            {
                                // Pin names, unlike unique ids, are compared ignoring case.
                                if (string.Equals(pinName, pin?.GetState_Name(), StringComparison.OrdinalIgnoreCase))
                                {
                                    string? pinId = pin?.GetState_UniqueId();
                                    connections.Add((connectedObject.GetState_UniqueId(), pinId));
                                    break;
                                }
                            }
                        }
                        else if(connectedObject is ISchHarnessNoConnect)
                        {
                            // A no-connect end has no pin, so its pin id is an empty string.
                            connections.Add((connectedObject.GetState_UniqueId(), string.Empty));
                        }
                        else
                        {
                            //not supported harness object
                            break;
                        }
                        // Only the first object matching the part's id is considered; if it has no
                        // pin with a matching name, that pin contributes no connection.
                        break;
                    }
                }
            }

            return connections;
        }

        private bool ChangeHarnessNet(TModificationKind kind, INet netToChange, INet referenceNet)
        {
            if (kind == TModificationKind.eModification_ChangeNetName)
            {
                var logicalSignal = GetHarnessLogicalSignal(netToChange);
                if (logicalSignal == null)
                {
                    return false;
                }

                RobotManager?.BroadcastBeginModifyMessage(logicalSignal);

                string newName = referenceNet.DM_FullNetName();
                logicalSignal.SetState_Text(newName);
                // On rename the system design id is set to the new full name, even when the signal
                // was first created from an Id parameter.
                logicalSignal.SetState_SystemDesignUniqueId(newName);

                RobotManager?.BroadcastEndModifyMessage(logicalSignal);

                Document.GraphicallyInvalidate();
                return true;
            }
            else if (kind == TModificationKind.eModification_AnnotateHarnessWire)
            {
                var harnessWire = GetHarnessWire(netToChange);
                if (harnessWire == null)
                {
                    return false;
                }
                // The wire is found first, but the new designator comes from the annotation
                // interface, so the net must implement both to succeed.
                if (!(netToChange is IDDMAnnotationObject myAnnotationObject))
                {
                    return false;
                }

                RobotManager?.BroadcastBeginModifyMessage(harnessWire);
                string newDesignator = myAnnotationObject.GetNewDesignator();
                harnessWire.GetState_Designator().SetState_Text(newDesignator);
                RobotManager?.BroadcastEndModifyMessage(harnessWire);

                Document.GraphicallyInvalidate();
                return true;
            }

            // Any other modification kind is reported as unsupported in normal mode.
            return false;
        }
        #endregion
    }
}
