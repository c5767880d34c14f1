/*
 * Base for logical objects that own other logical objects, stored in one list per
 * LogicalObjectKind that is created on the first add. Adding enforces single ownership: an item
 * owned elsewhere is rejected, its kind must be allowed by the subclass, and the container becomes
 * its Owner. Removing and clearing reset Owner to null so items can move to another container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation
{
    public abstract class LogicalObjectContainer : BaseLogicalObject, IContainer
    {
        private readonly Dictionary<LogicalObjectKind, List<BaseLogicalObject>> items = new Dictionary<LogicalObjectKind, List<BaseLogicalObject>>();

        protected LogicalObjectContainer(int id) : base(id)
        {
        }

        protected abstract bool IsItemKindSupported(LogicalObjectKind kind);
        /// <summary>
        /// Consulted only for kinds that IsItemKindSupported rejects, so a kind accepted by both
        /// has no count limit.
        /// </summary>
        protected virtual bool IsItemKindSingleSupported(LogicalObjectKind kind)
        {
            return false;
        }

        private void AddItemToStorage(BaseLogicalObject item)
        {
            var list = GetOrCreateItemList(item.Kind);
            list.Add(item);
        }

        private void RemoveItemFromStorage(BaseLogicalObject item)
        {
            var list = GetItemList(item.Kind);
            list.Remove(item);
        }


        private void CheckAddItem(BaseLogicalObject item)
        {
            if (IsItemKindSupported(item.Kind))
                return;

            if (IsItemKindSingleSupported(item.Kind))
            {
                // A single-only kind is accepted while its list is empty, and a second add throws
                // ArgumentOutOfRangeException.
                if (ItemCount(item.Kind) == 0)
                    return;

                throw new ArgumentOutOfRangeException($"Only one item of kind {item.Kind} can be added.");
            }

            throw new NotSupportedException(nameof(item.Kind));
        }

        public void AddItem(BaseLogicalObject item)
        {
            // Re-adding an item this container already owns does nothing, so an item is never
            // stored twice.
            if (ReferenceEquals(item.Owner, this))
                return;
            if (item.Owner != null)
                throw new Exception("Object has Owner already");

            // The check runs before storing and setting Owner, so a rejected item stays unowned
            // and out of every list.
            CheckAddItem(item);

            AddItemToStorage(item);
            BaseLogicalObject.PrivateSetter.SetOwner(item, this);
        }

        public void AddRange(IEnumerable<BaseLogicalObject> items)
        {
            items.Foreach(AddItem);
        }


        public void RemoveItem(BaseLogicalObject item)
        {
            // Items owned by another container or by none are ignored.
            if (!ReferenceEquals(item.Owner, this))
                return;

            RemoveItemFromStorage(item);

            BaseLogicalObject.PrivateSetter.SetOwner(item, null);
        }

        private List<BaseLogicalObject> GetItemList(LogicalObjectKind objectKind)
        {
            items.TryGetValue(objectKind, out List<BaseLogicalObject> kindItems);
            return kindItems;
        }

        private List<BaseLogicalObject> GetOrCreateItemList(LogicalObjectKind objectKind)
        {
            var kindItems = GetItemList(objectKind);
            if (kindItems == null)
            {
                kindItems = new List<BaseLogicalObject>();
                items.Add(objectKind, kindItems);
            }
            return kindItems;
        }

        public int ItemCount(LogicalObjectKind objectKind)
        {
            return GetItemList(objectKind)?.Count ?? 0;
        }

        public BaseLogicalObject GetItem(LogicalObjectKind objectKind, int index)
        {
            // An earlier add must have created this kind's list, and the index follows insertion
            // order within that kind.
            return GetItemList(objectKind)[index];
        }

        public IEnumerable<BaseLogicalObject> GetItems(LogicalObjectKind objectKind)
        {
            IEnumerable<BaseLogicalObject> kindItems = GetItemList(objectKind);

            // Returns the live list, so later adds and removes show through, and a kind never
            // added yields an empty array.
            return kindItems ?? Array.Empty<BaseLogicalObject>();
        }

        public virtual IEnumerable<BaseLogicalObject> GetItems()
        {
            return items.SelectMany(x => x.Value);
        }


        /// <summary>
        /// Clears the list and resets each item's Owner, so cleared items can be added again here
        /// or to another container.
        /// </summary>
        public void ClearItems(LogicalObjectKind objectKind)
        {
            var itemsList = GetItemList(objectKind);

            // The emptied list stays in the dictionary, so ItemCount for this kind reads 0
            // afterwards.
            itemsList?.ForEach(item => BaseLogicalObject.PrivateSetter.SetOwner(item, null));
            itemsList?.Clear();
        }
    }
}
