/*
 * Turns a logical connection into a container for four kinds of children: components, connection
 * entries, entries connections and connection entries connections. Each kind gets typed add,
 * remove, range and read members that hand the item to the base container or filter its items by
 * kind and cast them. The connection also holds an external data source and a pin-to-entry map
 * restricted to connection entries. Assign copies the base state first, then the source data of
 * another compound connection.
 */
using Melnotro.Designer.SystemDesign.Common;
using Melnotro.Designer.SystemDesign.ExternalData;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections
{
    public abstract class CompoundConnection : LogicalConnection, IContainer<Component>, IContainer<ConnectionEntry>, IContainer<EntriesConnection>, IContainer<ConnectionEntriesConnection>, IExternalDataConsumer, IEntryPinMapHolder
    {
        public ExternalDataSource Source { get; } = new ExternalDataSource();

        /// <summary>
        /// The typed map lets internal code read ConnectionEntry values without casting; the
        /// explicit interface property below exposes this same instance as the non-generic
        /// IEntryPinMap.
        /// </summary>
        internal EntryPinMap<ConnectionEntry> EntryPinMap { get; } = new EntryPinMap<ConnectionEntry>();

        IEntryPinMap IEntryPinMapHolder.EntryPinMap => EntryPinMap;

        public CompoundConnection(int id)
            : base(id) { }
        /// <summary>
        /// The base kinds stay allowed and these four are added, so a kind in neither set is
        /// rejected by this container.
        /// </summary>
        protected override bool IsItemKindSupported(LogicalObjectKind kind)
            => base.IsItemKindSupported(kind) || kind.InSet(LogicalObjectKind.Component,
                    LogicalObjectKind.ConnectionEntry,
                    LogicalObjectKind.EntriesConnection,
                    LogicalObjectKind.ConnectionEntriesConnection);
        /// <summary>
        /// Hides the base member so the Component overload sits beside the other typed overloads,
        /// while storage still goes through the base container.
        /// </summary>
        public new void AddItem(Component item) => base.AddItem(item);
        public new void RemoveItem(Component item) => base.RemoveItem(item);
        /// <summary>
        /// Adds items one at a time in enumeration order, so each item passes the same per-item
        /// path as a single AddItem call.
        /// </summary>
        public void AddRange(IEnumerable<Component> items) => items.Foreach(AddItem);
        public new IEnumerable<Component> Components => GetItems(LogicalObjectKind.Component).Cast<Component>();

        IEnumerable<Component> IContainer<Component>.Items => Components;

        public void AddItem(ConnectionEntry item) => base.AddItem(item);
        public void RemoveItem(ConnectionEntry item) => base.RemoveItem(item);
        public void AddRange(IEnumerable<ConnectionEntry> items) => items.Foreach(AddItem);
        public IEnumerable<ConnectionEntry> Entries => GetItems(LogicalObjectKind.ConnectionEntry).Cast<ConnectionEntry>();

        /// <summary>
        /// Counts by kind in the base container instead of enumerating and casting Entries.
        /// </summary>
        public int EntryCount => ItemCount(LogicalObjectKind.ConnectionEntry);

        IEnumerable<ConnectionEntry> IContainer<ConnectionEntry>.Items => Entries;

        public void AddItem(EntriesConnection item) => base.AddItem(item);
        public void RemoveItem(EntriesConnection item) => base.RemoveItem(item);
        public void AddRange(IEnumerable<EntriesConnection> items) => items.Foreach(AddItem);
        public IEnumerable<EntriesConnection> EntriesConnections => GetItems(LogicalObjectKind.EntriesConnection).Cast<EntriesConnection>();

        IEnumerable<EntriesConnection> IContainer<EntriesConnection>.Items => EntriesConnections;

        public void AddItem(ConnectionEntriesConnection item) => base.AddItem(item);
        public void RemoveItem(ConnectionEntriesConnection item) => base.RemoveItem(item);
        public void AddRange(IEnumerable<ConnectionEntriesConnection> items) => items.Foreach(AddItem);
        public IEnumerable<ConnectionEntriesConnection> ConnectionEntriesConnections => GetItems(LogicalObjectKind.ConnectionEntriesConnection).Cast<ConnectionEntriesConnection>();

        IEnumerable<ConnectionEntriesConnection> IContainer<ConnectionEntriesConnection>.Items => ConnectionEntriesConnections;

        public override void Assign(BaseLogicalObject source, Func<int> getId)
        {
            base.Assign(source, getId);

            // Throws InvalidCastException if the source is not a CompoundConnection; base.Assign
            // has already run by then.
            var sourseDirectConnection = (CompoundConnection)source;
            // Source is get-only, so its contents are copied into this instance's own data source
            // rather than replaced.
            Source.Assign(sourseDirectConnection.Source);
        }
    }
}
