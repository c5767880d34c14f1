/*
 * Snapshots selected properties of a TObject so they can be restored or compared later. Trace
 * registers each property through a projection. Store reads the current values from an object,
 * ApplyTo writes back only those that differ, and EqualsWith compares an object with the stored
 * values. Properties whose type implements non-generic IList are stored as a copy of their items
 * and restored by editing the object's existing list in place. Clone copies the traced list
 * together with its stored values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;
using Melnotro.Infrastructure.Helpers;
using Melnotro.Infrastructure.ObjectPropertyAccession;

namespace Melnotro.Infrastructure.Commands.PropertySets
{
    public class PropertySet<TObject> : IPropertySet
    {
        private readonly IPropertyAccessorProvider propertyAccessorProvider;

        public PropertySet(IPropertyAccessorProvider propertyAccessorProvider)
        {
            this.propertyAccessorProvider = propertyAccessorProvider;
        }

        /// <summary>
        /// Kept in Trace call order, which is the order Store, ApplyTo and command building visit
        /// the properties; tracing the same projection twice adds two entries.
        /// </summary>
        private readonly List<PropertyBase> properties = new List<PropertyBase>();
        public void Trace<TProperty>(Expression<Func<TObject, TProperty>> projection)
        {
            PropertyAccessor<TObject, TProperty> accessor = propertyAccessorProvider.GetAccessor(projection);

            Type collectionType = typeof(IList);

            // The second generic argument of the accessor's runtime type is the property type. A
            // property declared only as IList<T> does not match, because the test is against
            // non-generic IList.
            if (collectionType.IsAssignableFrom(accessor.GetType().GetGenericArguments()[1]))
            {
                properties.Add(new CollectionProperty<TProperty>(accessor));
                return;
            }

            properties.Add(new Property<TProperty>(accessor));
        }

        public TProperty GetValue<TProperty>(Expression<Func<TObject, TProperty>> projection)
        {
            PropertyAccessor<TObject, TProperty> accessor = propertyAccessorProvider.GetAccessor(projection);

            // Looks up by reference: the provider caches one accessor per projection, so the same
            // projection finds the traced entry. First throws if the property was never traced.
            // Before any Store the value is default, and for a list it is the list reference, not
            // the item snapshot.
            return ((Property<TProperty>)properties.First(p => p.AccessorObj == accessor)).Value;
        }

        public void Store(TObject obj)
        {
            properties.ForEach(p => p.StoreValue(obj));
        }

        public void ApplyTo(TObject obj)
        {
            properties.ForEach(p => p.SetValueTo(obj));
        }

        public bool EqualsWith(TObject obj)
        {
            // True when no property differs, which also holds when nothing is traced.
            return !properties.Any(p => !p.Equals(obj));
        }

        public PropertySet<TObject> Clone()
        {
            var result = new PropertySet<TObject>(propertyAccessorProvider);

            // The clone shares the provider and accessors but gets its own holders, so storing
            // into it leaves this set's values alone.
            result.properties.AddRange(properties.Select(p => p.Clone()));

            return result;
        }

        public PropertySet<TObject> Clone(TObject objectToStore)
        {
            PropertySet<TObject> propertySet = Clone();
            propertySet.Store(objectToStore);
            return propertySet;
        }

        public IEnumerable<ICommand> GetPropertyChangeCommands(TObject obj, IPropertyCommandService propertyCommandService)
        {
            // Null commands are filtered out; the query is lazy and calls the service only on
            // enumeration.
            return properties.Select(p => p.GetPropertyChangeCommand(obj, propertyCommandService)).Where(c => c is not null);
        }

        void IPropertySet.Store(object obj) => Store((TObject) obj);

        void IPropertySet.ApplyTo(object obj) => ApplyTo((TObject) obj);

        bool IPropertySet.EqualsWith(object obj) => EqualsWith((TObject) obj);

        IPropertySet IPropertySet.Clone() => Clone();

        IEnumerable<ICommand> IPropertySet.GetPropertyChangeCommands(object obj, IPropertyCommandService propertyCommandService)
        {
            return GetPropertyChangeCommands((TObject) obj, propertyCommandService);
        }

        /// <summary>
        /// One traced property: its accessor and its stored value. Equals(TObject) is an overload
        /// comparing against the stored value, not an override of object.Equals.
        /// </summary>
        private abstract class PropertyBase
        {
            public abstract void StoreValue(TObject obj);

            public abstract void SetValueTo(TObject obj);

            public abstract bool Equals(TObject obj);

            public abstract PropertyBase Clone();

            public abstract ICommand GetPropertyChangeCommand(TObject obj, IPropertyCommandService propertyCommandService);

            public abstract object AccessorObj { get; }
        }

        private class Property<TProperty> : PropertyBase
        {
            protected readonly PropertyAccessor<TObject, TProperty> Accessor;

            public Property(PropertyAccessor<TObject, TProperty> accessor)
            {
                Accessor = accessor;
            }

            public TProperty Value { get; private set; }

            public override void StoreValue(TObject obj)
            {
                Value = Accessor.GetValue(obj);
            }

            public override void SetValueTo(TObject obj)
            {
                if (!Accessor.PropertyEquals(obj, Value))
                    Accessor.SetValue(obj, Value);
            }

            public override bool Equals(TObject obj)
            {
                return Accessor.PropertyEquals(obj, Value);
            }

            public override PropertyBase Clone()
            {
                return new Property<TProperty>(Accessor) {Value = Value};
            }

            public override ICommand GetPropertyChangeCommand(TObject obj, IPropertyCommandService propertyCommandService)
            {
                return propertyCommandService.GetCommand(obj, Value, Accessor, true);
            }

            public override object AccessorObj => Accessor;
        }
        private class CollectionProperty<TProperty> : Property<TProperty>
        {
            /// <summary>
            /// Copy of the items at Store time, so later edits to the same list do not change the
            /// snapshot; Value still holds the list reference.
            /// </summary>
            private object[] storedItems;

            public CollectionProperty(PropertyAccessor<TObject, TProperty> accessor) : base(accessor)
            {
            }

            public override bool Equals(TObject obj)
            {
                var collection = (IList) Accessor.GetValue(obj);
                // Two nulls count as equal and one null as unequal; otherwise the items must match
                // in order.
                if (storedItems is null || collection is null)
                    return storedItems is null && collection is null;
                return storedItems.SequenceEqual(collection.Cast<object>());
            }

            public override PropertyBase Clone()
            {
                // The snapshot array is replaced on store and never modified, so sharing it is safe.
                return (PropertyBase) MemberwiseClone();
            }

            public override void StoreValue(TObject obj)
            {
                base.StoreValue(obj);
                if (Value is null)
                {
                    storedItems = null;
                    return;
                }

                var collection = (IList) Value;

                storedItems = new object[collection.Count];

                collection.CopyTo(storedItems, 0);
            }

            public override void SetValueTo(TObject obj)
            {
                IList collection = (IList) Accessor.GetValue(obj);

                // With no stored items, the current list is emptied if there is one.
                if (storedItems.IsNullOrEmpty())
                {
                    collection?.Clear();
                    return;
                }

                // Stored items cannot be restored into a missing list.
                if (collection is null)
                    throw new ArgumentNullException();

                // Copies the current items first, since removing from the live list while
                // enumerating it could break the enumeration.
                object[] value = new object[collection.Count];
                collection.CopyTo(value, 0);

                foreach (object item in value)
                    if (!storedItems.Contains(item))
                        collection.Remove(item);

                // Remaining items keep their positions and missing ones are appended, so order is
                // not restored. For example, current [a,b,c] with stored [c,d] becomes [c,d], but
                // stored [b,a] over [a,b] stays [a,b], and EqualsWith then returns false. A
                // duplicate in the snapshot is added only once.
                foreach (object item in storedItems)
                    if (!collection.Contains(item))
                        collection.Add(item);
            }
        }
    }
}
