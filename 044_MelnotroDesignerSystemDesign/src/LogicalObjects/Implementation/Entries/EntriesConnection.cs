/*
 * A link between two entries, owned by a logical connection. It can hold physical connections and
 * nothing else. The entries are set at construction or by derived classes through the protected
 * setters. Setting them does not update the entries' own EntriesConnection reference; that back
 * link goes through BaseEntry.SetEntriesConnection. Children are added and read by kind through
 * the base container.
 */
using Melnotro.Designer.SystemDesign.Common;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries
{
    public class EntriesConnection : LogicalObjectContainer, IContainer<PhysicalConnection>
    {
        public EntriesConnection(int id)
            : base(id) { }

        /// <summary>
        /// Stores both ends as given; the single-argument constructor leaves them null for cloning
        /// and for derived classes.
        /// </summary>
        public EntriesConnection(int id, BaseEntry entry1, BaseEntry entry2)
            : this(id)
        {
            Entry1 = entry1;
            Entry2 = entry2;
        }

        public override LogicalObjectKind Kind => LogicalObjectKind.EntriesConnection;

        /// <summary>
        /// Casts the owner, so an owner that is not a LogicalConnection throws, while a missing
        /// owner yields null.
        /// </summary>
        public Connections.LogicalConnection Connection => (Connections.LogicalConnection)this.Owner;

        public BaseEntry Entry1 { get; protected set; }

        public BaseEntry Entry2 { get; protected set; }
        /// <summary>
        /// Unlike CompoundConnection, this does not keep the base kinds; only physical connections
        /// are accepted.
        /// </summary>
        protected override bool IsItemKindSupported(LogicalObjectKind kind)
            => kind.InSet(LogicalObjectKind.PhysicalConnection);

        public void AddItem(PhysicalConnection item) => base.AddItem(item);
        public void RemoveItem(PhysicalConnection item) => base.RemoveItem(item);

        public void AddRange(IEnumerable<PhysicalConnection> items)
             => items.Foreach(AddItem);
        public IEnumerable<PhysicalConnection> PhysicalConnections
            => GetItems(LogicalObjectKind.PhysicalConnection).Cast<PhysicalConnection>();

        IEnumerable<PhysicalConnection> IContainer<PhysicalConnection>.Items => PhysicalConnections;

        /// <summary>
        /// An entries connection carries nothing of its own to copy: its entries belong to the
        /// blocks it joins and its physical connections are objects of their own, so whoever
        /// clones it sets those.
        /// </summary>
        public override void Assign(BaseLogicalObject source, Func<int> getId)
        {
        }

        /// <summary>
        /// Paired with the empty Assign, a clone starts with no entries and no physical connections
        /// until the cloning code sets them.
        /// </summary>
        protected override BaseLogicalObject CreateClone(int id)
            => new EntriesConnection(id);
    }
}
