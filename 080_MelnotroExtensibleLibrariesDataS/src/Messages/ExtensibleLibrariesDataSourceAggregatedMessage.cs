/*
 * Collects the change messages of one data source transaction, sorted into three lists by base
 * message kind. A reader asks for one concrete kind, keyed by the id that kind reports. Nothing is
 * ever removed from the lists, and each query builds a new collection from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Messaging;

namespace Melnotro.ExtensibleLibraries.DataSource.Messages
{
    /// <summary>
    /// All the change messages of one transaction of a data source (the sender), sent after them;
    /// each kind can be asked for by the id it tells of (type, entity or property).
    /// </summary>
    public class ExtensibleLibrariesDataSourceAggregatedMessage : MessageBase
    {
        private readonly List<TypeMessageBase> typeMessages = new List<TypeMessageBase>();
        private readonly List<EntityMessageBase> entityMessages = new List<EntityMessageBase>();
        private readonly List<PropertyMetadataMessageBase> propertyMessages = new List<PropertyMetadataMessageBase>();

        public ExtensibleLibrariesDataSourceAggregatedMessage(object sender) : base(sender)
        {
        }

        public void AddMessage(TypeMessageBase message) => typeMessages.Add(message);

        public void AddMessage(EntityMessageBase message) => entityMessages.Add(message);

        public void AddMessage(PropertyMetadataMessageBase message) => propertyMessages.Add(message);

        public IReadOnlyHashedCollection<Guid, T> GetTypeMessages<T>() where T : TypeMessageBase =>
            Collect(typeMessages.OfType<T>(), m => m.TypeId);

        public IReadOnlyHashedCollection<Guid, T> GetEntityMessages<T>() where T : EntityMessageBase =>
            Collect(entityMessages.OfType<T>(), m => m.EntityId);

        public IReadOnlyHashedCollection<PropertyId, T> GetPropertyMessages<T>() where T : PropertyMetadataMessageBase =>
            Collect(propertyMessages.OfType<T>(), m => m.PropertyId);

        /// <summary>
        /// Keeps only the first message per key, in the order the messages were added. For example,
        /// two EntityChangedMessage for the same entity give one entry, the earlier one. OfType
        /// also passes subclasses of T, so a query for a base kind mixes kinds under one key.
        /// </summary>
        private static HashedCollection<TKey, T> Collect<TKey, T>(IEnumerable<T> messages, Func<T, TKey> key)
        {
            var collection = new HashedCollection<TKey, T>(key);
            foreach (var message in messages.Where(m => !collection.ContainsKey(key(m))))
                collection.Add(message);
            return collection;
        }
    }
}
