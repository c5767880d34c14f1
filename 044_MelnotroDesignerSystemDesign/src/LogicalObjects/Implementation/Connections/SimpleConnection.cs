/*
 * Base for wire-type connections that hold their entries connection as a child item of kind
 * EntriesConnection. It provides typed add, remove and enumerate wrappers over the untyped
 * container.
 */
using System.Collections.Generic;
using System.Linq;

using Melnotro.Designer.SystemDesign.Helpers;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections
{
    using Interfaces;
    using Entries;

    /// <summary>
    /// Common connection structure for WireConnection and WireGroupConnection.
    /// </summary>
    public abstract class SimpleConnection : LogicalConnection, IContainer<EntriesConnection>
    {
        public SimpleConnection(int id) : base(id)
        {
        }

        /// <summary>
        /// SingleOrDefault returns null when there is none and throws if more than one is present.
        /// </summary>
        public EntriesConnection EntriesConnection => EntriesConnections.SingleOrDefault();

        public void SetEntriesConnection(EntriesConnection value)
        {
            // Null removes the current entries connection if one exists; a non-null value is added
            // without removing the current one first.
            if (value == null)
            {
                var existing = EntriesConnection;
                if (existing != null)
                {
                    RemoveItem(existing);
                }
            }
            else
            {
                AddItem(value);
            }
        }

        protected override bool IsItemKindSingleSupported(LogicalObjectKind kind)
        {
            return base.IsItemKindSingleSupported(kind) ||
                kind.InSet(LogicalObjectKind.EntriesConnection);
        }

        #region IContainer<EntriesConnection> Members

        /// <summary>
        /// The cast binds the call to the container's own AddItem; without it the call would
        /// resolve to this overload and recurse.
        /// </summary>
        public void AddItem(EntriesConnection item)
        {
            ((LogicalObjectContainer)this).AddItem(item);
        }

        public void RemoveItem(EntriesConnection item)
        {
            ((LogicalObjectContainer)this).RemoveItem(item);
        }

        public void AddRange(IEnumerable<EntriesConnection> items)
        {
            // Adds the items one at a time, in order, through the typed AddItem above.
            items.Foreach(AddItem);
        }

        public IEnumerable<EntriesConnection> EntriesConnections => GetItems(LogicalObjectKind.EntriesConnection).Cast<EntriesConnection>();

        IEnumerable<EntriesConnection> IContainer<EntriesConnection>.Items => EntriesConnections;

        #endregion
    }
}
