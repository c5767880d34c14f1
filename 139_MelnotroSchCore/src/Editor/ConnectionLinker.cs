/*
 * Groups connection ids into ConnectionLink objects for one owner object, one link per connected
 * group. Lookups pass through two maps: connectionIdToLink gives the link id for a connection, and
 * connectionLinks gives the link for that id. Link merges groups and Unlink takes one connection
 * out. Both put a new ConnectionLink, built from the existing one, into the map before changing
 * it, so a linker from CreateLinkerForEdit leaves its source's links unchanged.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Editor
{
    public class ConnectionLinker
    {
        /// <summary>
        /// Returned for Layer2Id.Empty, so lookups on an empty id succeed without touching either
        /// map.
        /// </summary>
        private static readonly ConnectionLink EmptyConnectionLink = new ConnectionLink(Layer2Id.Empty, ConnectionType.eNoObject);
        
        /// <summary>
        /// Several connection ids can map to the same link id.
        /// </summary>
        private readonly Dictionary<Layer2Id, Layer2Id> connectionIdToLink;
        private readonly Dictionary<Layer2Id, ConnectionLink> connectionLinks;
        private readonly CoreObject ownerObject;

        public ConnectionLinker(CoreObject ownerObject)
        {
            this.connectionIdToLink = new Dictionary<Layer2Id, Layer2Id>();
            this.connectionLinks = new Dictionary<Layer2Id, ConnectionLink>();
            this.ownerObject = ownerObject;
        }
        
        /// <summary>
        /// The links are rebuilt as new ConnectionLink objects bound to the new owner, but the
        /// connection-to-link map is copied unchanged.
        /// </summary>
        public ConnectionLinker(ConnectionLinker connectionLinker, CoreObject ownerObject) : this(ownerObject)
        {
            foreach (ConnectionLink connectionLink in connectionLinker.connectionLinks.Values)
            {
                ConnectionLink copyLink = new ConnectionLink(connectionLink, ownerObject);
                connectionLinks.Add(copyLink.Id, copyLink);
            }
            connectionIdToLink = new Dictionary<Layer2Id, Layer2Id>(connectionLinker.connectionIdToLink);
        }

        private ConnectionLinker(CoreObject ownerObject, Dictionary<Layer2Id, Layer2Id> connectionIdToLink, Dictionary<Layer2Id, ConnectionLink> connectionLinks)
        {
            this.ownerObject = ownerObject;
            this.connectionIdToLink = connectionIdToLink;
            this.connectionLinks = connectionLinks;
        }
        
        /// <summary>
        /// Only the maps are new: the ConnectionLink objects are shared with this linker until Link
        /// or Unlink replaces one.
        /// </summary>
        public ConnectionLinker CreateLinkerForEdit()
        {
            Dictionary<Layer2Id, Layer2Id> newConnectionIdToLink = new Dictionary<Layer2Id, Layer2Id>(connectionIdToLink);
            Dictionary<Layer2Id, ConnectionLink> newConnectionLinks = new Dictionary<Layer2Id, ConnectionLink>(connectionLinks);
            return new ConnectionLinker(ownerObject, newConnectionIdToLink, newConnectionLinks);
        }

        public bool TryGetConnectionLink(Layer2Id connectionId, out ConnectionLink link)
        {
            if (connectionId == Layer2Id.Empty)
            {
                link = EmptyConnectionLink;
                return true;
            }
            
            // A miss in either map gives false with a null link.
            if (!connectionIdToLink.TryGetValue(connectionId, out var linkId) ||
                !connectionLinks.TryGetValue(linkId, out link))
            {
                link = null;
                return false;
            }

            return true;
        }
        
        public ConnectionLink GetConnectionLink(Layer2Id connectionId)
        {
            if (!TryGetConnectionLink(connectionId, out var link))
            {
                throw new ArgumentException($"Couldn't find {nameof(ConnectionLink)} for Connection with ID = {connectionId} in {nameof(ConnectionLinker)}.");
            }
            
            return link;
        }

        /// <summary>
        /// The new link gets a freshly created id, its owner and its one connection, and is entered
        /// in both maps.
        /// </summary>
        private ConnectionLink CreateConnectionLink(Layer2Id connectionId, ConnectionType connectionType)
        {
            ConnectionLink newLink = new ConnectionLink(Layer2Id.Create(), connectionType);
            newLink.SetOwner(ownerObject);
            newLink.AddConnection(connectionId);

            connectionLinks.Add(newLink.Id, newLink);
            connectionIdToLink.Add(connectionId, newLink.Id);

            return newLink;
        }

        public IEnumerable<ConnectionLink> GetConnectionLinksByType(ConnectionType connectionsType)
        {
            foreach (ConnectionLink link in connectionLinks.Values)
            {
                if (link.Is(connectionsType))
                {
                    yield return link;
                }
            }
        }

        public IEnumerable<ConnectionLink> GetConnectionLinks()
        {
            return connectionLinks.Values;
        }

        /// <summary>
        /// Connection2's group is merged into connection1's group, then the location is recorded as
        /// a connection point for the pair. Linking an already linked connection to itself returns
        /// without changes.
        /// </summary>
        public void Link(Layer2Id connection1Id, ConnectionType connection1Type, Layer2Id connection2Id, ConnectionType connection2Type, Point location, int proximityDelta)
        {
            if (!TryGetConnectionLink(connection1Id, out var link1))
            {
                link1 = CreateConnectionLink(connection1Id, connection1Type);
            }
            else if (connection1Id != connection2Id)
            {
                link1 = new ConnectionLink(link1, ownerObject);
                connectionLinks[link1.Id] = link1;
            }
            else
            {
                return;
            }

            // Example: A and C both unlinked, so A gets a new link L1 and C gets L2; C is then
            // pointed at L1 and L2 is dropped.
            if (!TryGetConnectionLink(connection2Id, out var link2))
            {
                link2 = CreateConnectionLink(connection2Id, connection2Type);
            }

            // Equal ids mean both connections already share a group, so only the connection point
            // is updated. Every member of link2 is pointed at link1 before link2 leaves the map.
            if (link1.Id != link2.Id)
            {
                foreach (Layer2Id id in link2.GetConnectionsIds())
                    connectionIdToLink[id] = link1.Id;
                
                link1.Add(link2, proximityDelta);
                connectionLinks.Remove(link2.Id);
            }
            
            link1.AddOrUpdateConnectionPoint(location, connection1Id, connection2Id, proximityDelta);
        }

        /// <summary>
        /// Returns the replacement link holding the remaining connections. Returns null if the id
        /// was not linked, or if its link became empty and was removed.
        /// </summary>
        public ConnectionLink Unlink(Layer2Id connectionId)
        {
            if (!TryGetConnectionLink(connectionId, out var existingLink))
            {
                return null;
            }

            ConnectionLink newLink = new ConnectionLink(existingLink, ownerObject);
            newLink.RemoveConnection(connectionId);

            // The index entry is removed even when the link survives, so this connection now reads
            // as unlinked.
            connectionIdToLink.Remove(connectionId);

            if (newLink.IsEmpty())
            {
                connectionLinks.Remove(newLink.Id);
                return null;
            }
            
            connectionLinks[newLink.Id] = newLink;
            // Returns the updated copy now stored in the linker.
            return newLink;
        }
    }
}
