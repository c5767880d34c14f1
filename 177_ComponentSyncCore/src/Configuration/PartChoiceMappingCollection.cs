/*
 * Keeps one table's part choice mappings in a list and is the route for adding, editing and
 * removing them so that the owning configuration hears of each change. Every notification goes
 * through Table.DataSource?.Configuration; when the table has no data source or the data source
 * has no configuration, the change still happens but nobody is told. The two setters skip
 * unchanged values, so no notification is raised for a no-op edit. AddRange is the one path that
 * adds without notifying.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ComponentSync.Core.Configuration
{
    /// <summary>
    /// The part choice mappings of one component table, in the order they were added.
    /// </summary>
    public class PartChoiceMappingCollection : IEnumerable<PartChoiceMapping>
    {
        /// <summary>
        /// Insertion order is kept and nothing prevents value-equal duplicates, because Add always
        /// creates a new mapping.
        /// </summary>
        private readonly List<PartChoiceMapping> mappings = new List<PartChoiceMapping>();

        public PartChoiceMappingCollection(DataSourceTable table)
        {
            // A table is required up front because every notification is addressed with it.
            Table = table ?? throw new ArgumentNullException(nameof(table));
        }

        public DataSourceTable Table { get; }

        public int Count => mappings.Count;

        public IEnumerator<PartChoiceMapping> GetEnumerator() => mappings.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => mappings.GetEnumerator();

        public PartChoiceMapping Add(string manufacturerColumnName, string manufacturerPartNumberColumnName)
        {
            var mapping = new PartChoiceMapping(manufacturerColumnName, manufacturerPartNumberColumnName);
            mappings.Add(mapping);
            Table.DataSource?.Configuration?.NotifyPartChoiceMappingAdded(Table, mapping);
            return mapping;
        }

        /// <summary>
        /// Returns early on an equal value, so callers can pass the current value without raising a
        /// change notification.
        /// </summary>
        public void SetManufacturerColumnName(PartChoiceMapping mapping, string manufacturerColumnName)
        {
            if (mapping.ManufacturerColumnName == manufacturerColumnName)
                return;
            mapping.ManufacturerColumnName = manufacturerColumnName;
            Table.DataSource?.Configuration?.NotifyPartChoiceMappingChanged(Table, mapping);
        }

        public void SetManufacturerPartNumberColumnName(PartChoiceMapping mapping, string manufacturerPartNumberColumnName)
        {
            if (mapping.ManufacturerPartNumberColumnName == manufacturerPartNumberColumnName)
                return;
            mapping.ManufacturerPartNumberColumnName = manufacturerPartNumberColumnName;
            Table.DataSource?.Configuration?.NotifyPartChoiceMappingChanged(Table, mapping);
        }

        /// <summary>
        /// List.Remove matches by PartChoiceMapping.Equals, so a different instance with the same
        /// two names removes the first such mapping and is the one passed to the notification.
        /// </summary>
        public bool Remove(PartChoiceMapping mapping)
        {
            if (!mappings.Remove(mapping))
                return false;
            Table.DataSource?.Configuration?.NotifyPartChoiceMappingRemoved(Table, mapping);
            return true;
        }

        public void Clear()
        {
            // Iterates a snapshot because Remove changes the list; removing through Remove rather
            // than List.Clear raises one notification per mapping, in list order.
            foreach (var mapping in mappings.ToArray())
                Remove(mapping);
        }

        /// <summary>
        /// The distinct, non-empty manufacturer and part number columns.
        /// </summary>
        public string[] GetMappedColumnNames() =>
            mappings.SelectMany(m => new[] { m.ManufacturerColumnName, m.ManufacturerPartNumberColumnName })
                .Where(c => !string.IsNullOrEmpty(c)).Distinct().ToArray();

        /// <summary>
        /// Adds without any notification.
        /// </summary>
        internal void AddRange(IEnumerable<PartChoiceMapping> items) => mappings.AddRange(items);

        /// <summary>
        /// Order matters, so the same mappings in another order are not equal; the table itself is
        /// not compared.
        /// </summary>
        public override bool Equals(object obj) =>
            obj is PartChoiceMappingCollection other && mappings.SequenceEqual(other.mappings);

        /// <summary>
        /// The constant hash keeps equal collections hashing alike while their contents keep
        /// changing.
        /// </summary>
        public override int GetHashCode() => 0;
    }
}
