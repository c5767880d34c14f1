namespace ComponentSync.Core.Configuration
{
    public static class ParameterMappingExtensions
    {
        extension(ParameterMapping parameterMapping)
        {
            /// <summary>
            /// A parameter is exported only when it is mapped to a column.
            /// </summary>
            public bool IsIncluded => !string.IsNullOrEmpty(parameterMapping.ColumnName);
        }
    }
}
