/*
 * An immutable link between a component parameter name and a source column. It also carries a
 * revision flag and an optional data type, and it converts to and from its store form field for
 * field.
 */
namespace ComponentSync.Core.Configuration
{
    public class ParameterMapping
    {
        /// <summary>
        /// DataType is read back, so a loaded mapping keeps the DataType that
        /// ToStoreData writes.
        /// </summary>
        internal static ParameterMapping FromStoreData(ParameterMappingStoreData storeData) =>
            new ParameterMapping(storeData.ParameterName, storeData.ColumnName, storeData.IsRevisionParameter, storeData.DataType);

        /// <summary>
        /// dataType defaults to null, so callers that leave it out get a mapping with no data type.
        /// </summary>
        public ParameterMapping(string parameterName, string columnName, bool isRevisionParameter, string dataType = null)
        {
            ParameterName = parameterName;
            ColumnName = columnName;
            IsRevisionParameter = isRevisionParameter;
            DataType = dataType;
        }

        public string ParameterName { get; }

        public string ColumnName { get; }

        public bool IsRevisionParameter { get; }
        public string DataType { get; }

        internal ParameterMappingStoreData ToStoreData() =>
            new ParameterMappingStoreData
            {
                ParameterName = ParameterName,
                ColumnName = ColumnName,
                IsRevisionParameter = IsRevisionParameter,
                DataType = DataType
            };
    }
}
