/*
 * Attaches text-and-colour virtual parameters to components, pins and nets found by physical name,
 * and shows or hides them. Two stores work together: virtualParametersInfo keeps text, colour and
 * hidden flag per object ID and outlives open documents, while virtualParametersContainers holds
 * the live schematic objects currently carrying a parameter. The Set methods write both stores and
 * redraw. DocumentOpen reapplies stored values to a newly opened schematic, DocumentClose and
 * ProcessObjects drop live objects without touching stored values, and ClearVirtualParameters
 * empties both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.Layer2Base.DesignUtils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using RT_SchDataModel;
using RT_Workspace;
using rt_basic;
using SCHInterfaces;

// ReSharper disable once CheckNamespace
namespace Melnotro.Sch.Core.VirtualParameters
{
    public class VirtualParametersManager : IVirtualParametersManager
    {
        /// <summary>
        /// Invoked on every lookup rather than once, so each search uses whatever lookup the
        /// delegate returns at that moment.
        /// </summary>
        private readonly Func<IGetObjectsByPhysicalName> objectsByPhysicalNameProvider;
        private readonly IObjectProvider objectProvider;
        /// <summary>
        /// A HashSet, so setting a parameter twice on the same object tracks it once.
        /// </summary>
        private readonly HashSet<ISchVirtualParametersContainer> virtualParametersContainers = new();
        /// <summary>
        /// Keyed by object ID with one entry per ID; the latest Set call for that ID wins.
        /// </summary>
        private readonly Dictionary<Layer2Id, VirtualParameterInfo> virtualParametersInfo = new();

        public VirtualParametersManager(Func<IGetObjectsByPhysicalName> objectsByPhysicalNameProvider, IObjectProvider objectProvider)
        {
            this.objectsByPhysicalNameProvider = objectsByPhysicalNameProvider;
            this.objectProvider = objectProvider;
        }

        /// <summary>
        /// The Add methods are the Set methods with the parameter visible.
        /// </summary>
        public void AddComponentVirtualParameter(string physicalName, string text, uint color)
        {
            SetComponentVirtualParameter(physicalName, text, color, false);
        }

        public void AddNetVirtualParameter(string physicalName, string text, uint color)
        {
            SetNetVirtualParameter(physicalName, text, color, false);
        }

        public void AddPinVirtualParameter(string physicalName, string text, uint color)
        {
            SetPinVirtualParameter(physicalName, text, color, false);
        }

        public void SetComponentVirtualParameter(string physicalName, string text, uint color, bool isHidden)
        {
            // A physical name can match several parts, and each one gets the parameter.
            foreach (Part part in FindComponentByPhysicalName(physicalName))
            {
                AddOrSetVirtualParameterInfo(part.Id, text, color, isHidden);
                AddOrSetCoreObjectVirtualParameter(part, text, color, isHidden);
            }
        }

        public void SetNetVirtualParameter(string physicalName, string text, uint color, bool isHidden)
        {
            // Links are materialized before the loop; each one is mapped to a single connection or
            // pin ID that carries the net's parameter.
            List<ConnectionLink> links = objectsByPhysicalNameProvider().GetConnectionLinksByPhysicalName(physicalName).ToList();
            foreach (ConnectionLink connectionLink in links)
            {
                Layer2Id connectionId = FindConnectionForVirtualParameter(connectionLink);
                AddOrSetVirtualParameterInfo(connectionId, text, color, isHidden);
                // The stored value is recorded even when the ID resolves to no live object, so
                // DocumentOpen can apply it later.
                if (objectProvider.GetObject(connectionId) is IHasSchData coreObject)
                {
                    AddOrSetCoreObjectVirtualParameter(coreObject, text, color, isHidden);
                }
            }
        }

        public void SetPinVirtualParameter(string physicalName, string text, uint color, bool isHidden)
        {
            // Expects "component-pin": for example "U1-3" splits into part "U1" and designator
            // "3", while names with no dash or more than one, such as "U1-A-3", are ignored.
            string[] token = physicalName.Split('-');
            if (token.Length != 2)
            {
                return;
            }

            foreach (Part part in FindComponentByPhysicalName(token[0]))
            {
                // Designators are compared case-insensitively and only the first match on each
                // part is used; parts without that designator are skipped.
                Pin? pin = part.GetPins().FirstOrDefault(p => p.Designator.Equals(token[1], StringComparison.OrdinalIgnoreCase));
                if (pin == null)
                {
                    continue;
                }

                AddOrSetVirtualParameterInfo(pin.Id, text, color, isHidden);
                AddOrSetCoreObjectVirtualParameter(pin, text, color, isHidden);
            }
        }

        public void ClearVirtualParameters()
        {
            // Each live object loses its parameter and is redrawn before both stores are emptied,
            // so a later DocumentOpen has nothing to restore.
            foreach (ISchVirtualParametersContainer virtualParametersContainer in virtualParametersContainers)
            {
                virtualParametersContainer.ClearVirtualParameter();
                GraphicallyInvalidate(virtualParametersContainer);
            }
            virtualParametersContainers.Clear();
            virtualParametersInfo.Clear();
        }

        public void ShowComponentsVirtualParameters(bool show, string physicalName)
        {
            // An empty or null name affects every tracked component; a non-empty name looks parts
            // up, and their owners need not be tracked.
            if (string.IsNullOrEmpty(physicalName))
            {
                var components = virtualParametersContainers.OfType<SchComponent>();
                foreach (var component in components)
                {
                    // Only the live hidden state changes; the flag in virtualParametersInfo stays
                    // as last set, so a reopened document uses that stored value.
                    component.GetVirtualParameter()?.SetState_IsHidden(!show);
                    GraphicallyInvalidate(component);
                }
            }
            else
            {
                foreach (Part part in FindComponentByPhysicalName(physicalName))
                {
                    if (part.GetSchData().GetOwner() is ISchVirtualParametersContainer virtualParametersContainer)
                    {
                        virtualParametersContainer.GetVirtualParameter()?.SetState_IsHidden(!show);
                        GraphicallyInvalidate(virtualParametersContainer);
                    }
                }
            }
        }

        public void ShowPinsVirtualParameters(bool show, string physicalName)
        {
            if (string.IsNullOrEmpty(physicalName))
            {
                // Unlike the named branch, this walks only pins already carrying a parameter.
                var components = virtualParametersContainers.OfType<SchPin>();
                foreach (var component in components)
                {
                    component.GetVirtualParameter()?.SetState_IsHidden(!show);
                    GraphicallyInvalidate(component);
                }
            }
            else
            {
                // The pin path also rejects an empty pin designator, for example "U1-". The
                // named-pin branch sets the state and invalidates the pin so it is redrawn.
                string[] token = physicalName.Split('-');
                if (token.Length != 2 || string.IsNullOrEmpty(token[1]))
                {
                    return;
                }

                foreach (Part part in FindComponentByPhysicalName(token[0]))
                {
                    if (part.GetSchData().GetOwner() is not SchComponent schComponent)
                    {
                        continue;
                    }

                    // The pin is looked up by designator in the component's current mode rather
                    // than through the Part pin list used by SetPinVirtualParameter.
                    if (schComponent.GetState_PinByDesignator_ForCurrentMode(token[1]) is ISchVirtualParametersContainer pin)
                    {
                        pin.GetVirtualParameter()?.SetState_IsHidden(!show);
                        GraphicallyInvalidate(pin);
                    }
                }
            }
        }

        public void ShowNetsVirtualParameters(bool show, string physicalName)
        {
            if (string.IsNullOrEmpty(physicalName))
            {
                // With no name, only tracked SchWire objects are toggled; the named branch
                // resolves each link the same way SetNetVirtualParameter does, so it can also
                // reach a pin.
                var components = virtualParametersContainers.OfType<SchWire>();
                foreach (var wire in components)
                {
                    wire.GetVirtualParameter()?.SetState_IsHidden(!show);
                    GraphicallyInvalidate(wire);
                }
            }
            else
            {
                List<ConnectionLink> links = objectsByPhysicalNameProvider().GetConnectionLinksByPhysicalName(physicalName).ToList();
                foreach (ConnectionLink connectionLink in links)
                {
                    Layer2Id connectionId = FindConnectionForVirtualParameter(connectionLink);
                    if (objectProvider.GetObject(connectionId) is IHasSchData coreObject &&
                        coreObject.GetSchData().GetOwner() is ISchVirtualParametersContainer virtualParametersContainer)
                    {
                        virtualParametersContainer.GetVirtualParameter()?.SetState_IsHidden(!show);
                        GraphicallyInvalidate(virtualParametersContainer);
                    }
                }
            }
        }

        public void DocumentOpen(SchematicData schematicData)
        {
            // Reapplies stored values to each object in the opened schematic whose ID has an
            // entry, which also adds that object back to the live set.
            var coreObjects = schematicData.GetCoreObjects();
            foreach (var coreObject in coreObjects)
            {
                if (coreObject is IHasSchData hasSchData && virtualParametersInfo.TryGetValue(coreObject.Id, out VirtualParameterInfo virtualParameterInfo))
                {
                    AddOrSetCoreObjectVirtualParameter(hasSchData, virtualParameterInfo.Text, virtualParameterInfo.Color, virtualParameterInfo.IsHidden);
                }
            }
        }

        public void DocumentClose(string documentPath)
        {
            // Drops live objects whose owning document name matches the path, ignoring case;
            // stored values stay, so reopening the document restores them.
            virtualParametersContainers.RemoveWhere(virtualParametersContainer => string.Equals(
                (virtualParametersContainer as IGraphicalObject)?.GetOwnerDocumentExt().GetState_DocumentName(),
                documentPath,
                StringComparison.OrdinalIgnoreCase));
        }

        public void ProcessObjects(ProcessAction process)
        {
            // Owners of deleted data objects leave the live set, while their stored values stay
            // keyed by ID.
            foreach (ISchDataObject schDataObject in process.Deleted)
            {
                if (schDataObject.GetOwner() is ISchVirtualParametersContainer virtualParameter &&
                    virtualParametersContainers.Contains(virtualParameter))
                {
                    virtualParametersContainers.Remove(virtualParameter);
                }
            }
        }

        private void AddOrSetCoreObjectVirtualParameter(IHasSchData coreObject, string text, uint color, bool isHidden)
        {
            // The parameter lives on the owner of the object's schematic data; if that owner is
            // not a container, nothing is applied or tracked.
            var schDataObject = coreObject.GetSchData().GetOwner();
            if (schDataObject is ISchVirtualParametersContainer component)
            {
                component.AddOrModifyVirtualParameter(schDataObject, text, color, isHidden);
                virtualParametersContainers.Add(component);
                GraphicallyInvalidate(component);
            }
        }

        /// <summary>
        /// Containers that are not IGraphicalObject are skipped and so are not redrawn.
        /// </summary>
        private void GraphicallyInvalidate(ISchVirtualParametersContainer virtualParametersContainer)
        {
            (virtualParametersContainer as IGraphicalObject)?.GraphicallyInvalidate();
        }

        private IEnumerable<Part> FindComponentByPhysicalName(string physicalName)
        {
            // Deferred by yield: the provider is called when enumeration starts, not when this
            // method is called.
            var componentIds = objectsByPhysicalNameProvider().GetPartsByPhysicalName(physicalName);
            foreach (Part part in componentIds)
            {
                yield return part;
            }
        }

        private Layer2Id FindConnectionForVirtualParameter(ConnectionLink connectionLink)
        {
            // The pooled connection list is valid only inside this scope, so only IDs leave the
            // method.
            using var pooledObjects = new PooledObjectsReturnScope();
            var connections = connectionLink.GetConnections(objectProvider, in pooledObjects);
            // A link with only empty connections has no wire to label, so the parameter goes on a
            // pin found in its junctions; otherwise it goes on the connection with the longest
            // segment.
            if (connectionLink.ContainsOnlyEmptyConnections(objectProvider))
            {
                Layer2Id connectedPinId = GetConnectedPinId(connections);
                if (objectProvider.GetObject(connectedPinId) is Pin {Id: var pinId})
                {
                    return pinId;
                }
            }
            else
            {
                Layer2Id connectionId = GetLongestConnectionId(connections);
                if (connectionId != Layer2Id.Empty)
                {
                    return connectionId;
                }
            }

            // Empty when no pin or segment qualifies.
            return Layer2Id.Empty;
        }

        /// <summary>
        /// Gets the ID of any pin in the given list of connections. Should be called only if all connections are unconnected.
        /// </summary>
        /// <param name="connections">list of connections</param>
        /// <returns>ID of the pin if it exists, empty ID otherwise.</returns>
        private Layer2Id GetConnectedPinId(List<Connection> connections)
        {
            foreach (var connection in connections)
            {
                foreach (var junction in connection.GetJunctions())
                {
                    // Skips empty IDs and IDs for which IsNextId is true, and returns the first
                    // remaining pin in list order.
                    if (junction.PinId != Layer2Id.Empty && !junction.PinId.IsNextId())
                    {
                        return junction.PinId;
                    }
                }
            }

            return Layer2Id.Empty;
        }

        /// <summary>
        /// Gets the ID of the longest connection in the given list of connections.
        /// </summary>
        /// <param name="connections">list of connections</param>
        /// <returns>ID of the longest connection if it exists, empty ID otherwise.</returns>
        private Layer2Id GetLongestConnectionId(List<Connection> connections)
        {
            Layer2Id connectionId = Layer2Id.Empty;
            // Starts at zero with a strict comparison, so zero-length segments never win and ties
            // keep the first one seen: segments of 3 and 5 in A, then 5 in B, give A.
            double maxDistance = 0;

            foreach (Connection connection in connections)
            {
                foreach (Segment segment in connection.GetSegments(false))
                {
                    TLocation start = new TLocation {X = segment.GetJunction1().Location.X, Y = segment.GetJunction1().Location.Y};
                    TLocation end = new TLocation {X = segment.GetJunction2().Location.X, Y = segment.GetJunction2().Location.Y};

                    double distance = GeomUtils.CalculateDistance(start, end);
                    if (distance > maxDistance)
                    {
                        connectionId = connection.Id;
                        maxDistance = distance;
                    }
                }
            }

            return connectionId;
        }

        private void AddOrSetVirtualParameterInfo(Layer2Id id, string text, uint color, bool isHidden)
        {
            // An existing entry is updated in place, otherwise a new one is added, keeping one
            // entry per ID.
            if (virtualParametersInfo.TryGetValue(id, out VirtualParameterInfo virtualParameterInfo))
            {
                virtualParameterInfo.Text = text;
                virtualParameterInfo.Color = color;
                virtualParameterInfo.IsHidden = isHidden;
            }
            else
            {
                virtualParametersInfo.Add(
                    id,
                    new VirtualParameterInfo
                    {
                        Text = text,
                        Color = color,
                        IsHidden = isHidden,
                    });
            }
        }
    }
}
