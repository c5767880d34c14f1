/*
 * Base for items of a logical document tree: each has a fixed integer Id and a weakly held owner,
 * and finds its document by walking up the owner chain to the first item whose Kind is Document.
 * Owner changes go through PrivateSetter.SetOwner. It unregisters the item and its descendants
 * from the old document before the owner is replaced, and registers them in the new document
 * afterwards. Cloning first builds a blank instance through CreateClone with a fresh id, then lets
 * Assign copy state, passing the same id source on. Equality is by reference only, while the hash
 * mixes Kind and Id.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using System;
using System.ComponentModel;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation
{
    public abstract class BaseLogicalObject : ILogicalDocumentItem, IEquatable<BaseLogicalObject>
    {
        /// <summary>
        /// Weak reference, so a child does not keep its owner alive; null until an owner is first
        /// assigned.
        /// </summary>
        WeakReference<BaseLogicalObject> owner;

        public abstract LogicalObjectKind Kind { get; }

        public BaseLogicalObject(int id)
        {
            Id = id;
        }

        public int Id { get; }

        public BaseLogicalObject Owner
        {
            // Yields null both when no owner was ever set and when the owner has been
            // garbage-collected.
            get => owner != null && owner.TryGetTarget(out BaseLogicalObject baseLogicalObject) ? baseLogicalObject : null;

            private set
            {
                // Compared through the getter, so assigning the current target again leaves the
                // reference untouched.
                if (Owner == value)
                    return;

                if (value == null)
                {
                    owner = null;
                }
                else
                {
                    if (owner == null)
                    {
                        owner = new WeakReference<BaseLogicalObject>(value);
                    }
                    else
                    {
                        // The existing WeakReference object is retargeted instead of replaced.
                        owner.SetTarget(value);
                    }
                }
            }
        }

        public LogicalDocument Document
        {
            get
            {
                // The walk starts at Owner, not at this item, so a LogicalDocument does not report
                // itself as its own Document.
                for (BaseLogicalObject obj = Owner; obj != null; obj = obj.Owner)
                    if (obj.Kind == LogicalObjectKind.Document)
                        return (LogicalDocument)obj;
                return null;
            }
        }

        internal object Adapter { get; set; }

        public abstract void Assign(BaseLogicalObject source, Func<int> getId);

        public virtual BaseLogicalObject Clone(Func<int> getId)
        {
            // getId is consumed once for the clone's own id, then handed to Assign so nested
            // clones draw further ids from the same source.
            var clone = CreateClone(getId());
            clone.Assign(this, getId);
            return clone;
        }

        protected abstract BaseLogicalObject CreateClone(int id);

        public virtual bool Equals(BaseLogicalObject other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;

            // Two distinct instances are never equal here, even with the same Kind and Id.
            return false;
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj) || obj is BaseLogicalObject other && Equals(other);
        }

        public override int GetHashCode()
        {
            // Example: a kind with numeric value 2 and Id 5 gives 2*397 = 794, and 794 ^ 5 = 799.
            return ((int)Kind * 397) ^ Id;
        }

        protected static class PrivateSetter
        {
            public static void SetOwner(BaseLogicalObject obj, BaseLogicalObject newOwner)
            {
                if (obj.Owner == newOwner)
                    return;

                // Read before the owner changes, because afterwards Document would follow the new
                // chain.
                var oldDocument = obj.Document;
                // A LogicalDocument owner is taken directly, since its own Document property does
                // not return itself.
                var newDocument = newOwner is LogicalDocument ? (LogicalDocument)newOwner : newOwner?.Document;

                // A move within the same document skips both unregistering and registering.
                if (oldDocument != null && oldDocument != newDocument)
                {
                    LogicalObjectHelper.ProcessObjectRecursive(obj, i => oldDocument.UnregisterObjectFromDocument(i));
                }

                obj.Owner = newOwner;

                // Registration runs after the owner is set, so registered items already resolve to
                // the new document.
                if (newDocument != null && newDocument != oldDocument)
                {
                    LogicalObjectHelper.ProcessObjectRecursive(obj, i => newDocument.RegisterObjectInDocument(i));
                }
            }
        }
    }
}
