/*
 * Base class for change notification. Derived setters call SetField, which compares the old and
 * new values, stores the new one and only then raises PropertyChanged, so handlers read the
 * updated field. A null property name signals that the whole object changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Melnotro.BOM
{
    public abstract class NotifyPropertyChanged : INotifyPropertyChanged
    {
        /// <summary>
        /// The name that WPF bindings expect when an indexer's values change.
        /// </summary>
        public const string IndexerName = "Item[]";
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies observers that the object has been changed.
        /// </summary>
        protected void OnObjectChanged()
        {
            OnPropertyChanged(null);
        }

        /// <summary>
        /// Notifies observers that a property or indexer has been changed.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Notifies observers that a property or indexer has been changed.
        /// </summary>
        protected void OnPropertyChangedCallerMember([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Reference equality is checked first, then EqualityComparer&lt;T&gt;.Default decides; two
        /// nulls count as unchanged.
        /// </summary>
        protected bool IsObjectChanged<T>(T oldObject, T newObject)
        {
            if (ReferenceEquals(oldObject, newObject))
            {
                return false;
            }

            if (EqualityComparer<T>.Default.Equals(oldObject, newObject))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Null on only one side counts as changed; otherwise items are compared in order, so the
        /// same items in a new order count as changed.
        /// </summary>
        protected bool IsCollectionChanged<T>(IEnumerable<T> oldCollection, IEnumerable<T> newCollection)
        {
            if (ReferenceEquals(oldCollection, newCollection))
            {
                return false;
            }

            if (oldCollection != null && newCollection != null && oldCollection.SequenceEqual(newCollection))
            {
                return false;
            }

            return true;
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (!IsObjectChanged(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Chosen over the generic overload when the field is declared as IEnumerable&lt;T&gt;, so
        /// a replacement with equal content raises no event.
        /// </summary>
        protected bool SetField<T>(ref IEnumerable<T> field, IEnumerable<T> value, [CallerMemberName] string propertyName = null)
        {
            if (!IsCollectionChanged(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
