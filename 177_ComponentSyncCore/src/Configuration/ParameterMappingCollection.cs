/*
 * Keeps one table's parameter-to-column mappings in insertion order and reports each add and
 * remove to the configuration of the table's data source, when there is one. Add refuses a name
 * that is already present. Set swaps a mapping in place and reports it as a removal followed by an
 * addition. Clear goes through Remove so that each mapping is reported, while AddRange loads
 * mappings with no reports and no duplicate check.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ComponentSync.Core.Configuration
{
    /// <summary>
    /// The parameter-to-column mappings of one table, keyed by parameter name.
    /// </summary>
    public class ParameterMappingCollection : IEnumerable<ParameterMapping>
    {
        private readonly List<ParameterMapping> mappings = new List<ParameterMapping>();

        public ParameterMappingCollection(DataSourceTable table)
        {
            Table = table ?? throw new ArgumentNullException(nameof(table));
        }

        public DataSourceTable Table { get; }

        /// <summary>
        /// Names are compared with ==, which is ordinal and case-sensitive, and the first match
        /// wins.
        /// </summary>
        private ParameterMapping Find(string parameterName) =>
            mappings.FirstOrDefault(m => m.ParameterName == parameterName);

        public IEnumerator<ParameterMapping> GetEnumerator() => mappings.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => mappings.GetEnumerator();

        public ParameterMapping Add(string parameterName, string columnName, string dataType, bool isRevisionParameter)
        {
            // An existing name throws rather than being replaced; Set is the way to change a
            // mapping.
            if (Find(parameterName) != null)
                throw new ArgumentException($"Parameter '{parameterName}' is already mapped");

            // The constructor takes isRevisionParameter before dataType, the reverse of this
            // method's parameter order.
            var mapping = new ParameterMapping(parameterName, columnName, isRevisionParameter, dataType);
            mappings.Add(mapping);
            // When the table has no data source or the data source has no configuration, the
            // mapping is still stored but nothing is reported.
            Table.DataSource?.Configuration?.NotifyParameterMappingAdded(Table, mapping);
            return mapping;
        }

        /// <summary>
        /// Replaces the mapping of <paramref name="oldParameterName"/> by a new one, in the same place.
        /// </summary>
        public ParameterMapping Set(string oldParameterName, string parameterName, string columnName, string dataType, bool isRevisionParameter)
        {
            var index = mappings.FindIndex(m => m.ParameterName == oldParameterName);
            // An unknown old name falls back to Add, which throws if parameterName is already
            // mapped.
            if (index < 0)
                return Add(parameterName, columnName, dataType, isRevisionParameter);

            var oldMapping = mappings[index];
            var mapping = new ParameterMapping(parameterName, columnName, isRevisionParameter, dataType);
            // Writing to the same index keeps the position, so replacing the second of three
            // mappings leaves the new one second.
            mappings[index] = mapping;
            Table.DataSource?.Configuration?.NotifyParameterMappingRemoved(Table, oldMapping);
            Table.DataSource?.Configuration?.NotifyParameterMappingAdded(Table, mapping);
            return mapping;
        }

        public bool Remove(string parameterName)
        {
            var mapping = Find(parameterName);
            if (mapping == null)
                return false;

            mappings.Remove(mapping);
            Table.DataSource?.Configuration?.NotifyParameterMappingRemoved(Table, mapping);
            return true;
        }

        /// <summary>
        /// Removes every mapping, each notified as Remove does.
        /// </summary>
        public void Clear()
        {
            // ToArray takes a snapshot, because Remove changes the list and would break a live
            // enumerator.
            foreach (var mapping in mappings.ToArray())
                Remove(mapping.ParameterName);
        }

        /// <summary>
        /// The distinct, non-empty column names the mappings read.
        /// </summary>
        public string[] GetMappedColumnNames() =>
            mappings.Select(m => m.ColumnName).Where(c => !string.IsNullOrEmpty(c)).Distinct().ToArray();

        internal void AddRange(IEnumerable<ParameterMapping> items) => mappings.AddRange(items);

        /// <summary>
        /// Compares the four fields pair by pair in order, so the same mappings in a different
        /// order are not equal.
        /// </summary>
        public override bool Equals(object obj) =>
            obj is ParameterMappingCollection other &&
            mappings.Count == other.mappings.Count &&
            mappings.Zip(other.mappings, (a, b) => a.ParameterName == b.ParameterName && a.ColumnName == b.ColumnName &&
                                                   a.IsRevisionParameter == b.IsRevisionParameter && a.DataType == b.DataType).All(x => x);

        /// <summary>
        /// A constant hash keeps any two equal collections hashing alike.
        /// </summary>
        public override int GetHashCode() => 0;
    }
}
