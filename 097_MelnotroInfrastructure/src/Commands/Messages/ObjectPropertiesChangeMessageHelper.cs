/*
 * Extension methods that query an object-properties change message by property name or by
 * collection item type. Each one looks up a change record in Changes and casts it to the typed
 * variant. The type argument must therefore match the type the change was recorded with, or the
 * cast throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Commands.Messages.Changes;
using Melnotro.Infrastructure.Commands.Types;

namespace Melnotro.Infrastructure.Commands.Messages
{
    public static class ObjectPropertiesChangeMessageHelper
    {
        public static bool FindPropertyValueChange<TProperty>(this IObjectPropertiesChangeMessage message,
            string propertyName,
            out TProperty oldValue,
            out TProperty newValue)
        {
            oldValue = default;
            newValue = default;

            PropertyChangeInfos info = message.Changes.FindPropertyChanges(propertyName);

            // A property with no recorded change gives false, with both out values left at
            // default.
            if (info is null)
                return false;

            var infoValue = (PropertyChangeValueInfos<TProperty>) info;

            // Several recorded changes collapse into one: the old value of the first and the new
            // value of the last. For example, changes 1→2 then 2→5 give old 1 and new 5. An empty
            // change list makes First throw.
            oldValue = infoValue.Changes.First().OldValue;
            newValue = infoValue.Changes.Last().NewValue;

            return true;
        }

        public static IEnumerable<PropertyChangeCollectionInfo<TItem>> FindPropertyCollectionChanges<TItem>(
            this IObjectPropertiesChangeMessage message,
            string propertyName) where TItem : class
        {
            PropertyChangeInfos info = message.Changes.FindPropertyChanges(propertyName);

            // Unlike FindCollectionChanges, a missing property yields null, not an empty sequence.
            return info is null ? null : ((PropertyChangeCollectionInfos<TItem>) info).Changes;
        }

        public static IEnumerable<string> GetChangedProperties(this IObjectPropertiesChangeMessage message)
        {
            return message.Changes.ChangedProperties;
        }

        public static bool IsPropertyChanged(this IObjectPropertiesChangeMessage message, string propertyName)
        {
            return message.GetChangedProperties().Contains(propertyName);
        }

        public static IEnumerable<PropertyChangeCollectionInfo<TItem>> FindCollectionChanges<TItem>(
            this IObjectPropertiesChangeMessage message)
        {
            // A missing item type gives an empty sequence rather than null.
            return ((PropertyChangeCollectionInfos<TItem>) message.Changes.FindCollectionChanges(typeof(TItem)))?.Changes ??
                   Enumerable.Empty<PropertyChangeCollectionInfo<TItem>>();
        }

        public static IEnumerable<PropertyChangeCollectionInfo<TItem>> FindAddedOrRemovedItems<TItem>(
            this IObjectPropertiesChangeMessage message,
            AddOrRemoveOperation operation)
        {
            // The filter is lazy and runs only when the result is enumerated.
            return message.FindCollectionChanges<TItem>().Where(change => change.Operation == operation);
        }

        public static IEnumerable<TItem> FindAddedItems<TItem>(this IObjectPropertiesChangeMessage message)
        {
            // Projects to the items alone and drops the change records.
            return message.FindAddedOrRemovedItems<TItem>(AddOrRemoveOperation.Add).Select(change => change.Item);
        }

        public static IEnumerable<TItem> FindRemovedItems<TItem>(this IObjectPropertiesChangeMessage message)
        {
            return message.FindAddedOrRemovedItems<TItem>(AddOrRemoveOperation.Remove).Select(change => change.Item);
        }
    }
}
