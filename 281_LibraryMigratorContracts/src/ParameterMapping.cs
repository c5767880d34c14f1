using System;

namespace LibraryMigrator.Contracts
{
    /// <summary>
    /// Clone copies every settable property; Source is assigned directly rather than cloned.
    /// </summary>
    public class ParameterMapping : ICloneable
    {
        /// <summary>
        /// Source containing the mapping data that is either Struct or Model
        /// </summary>
        public DataSource Source { get; set; }

        /// <summary>
        /// Determines whether or not parameter is required parameter on server for model validation
        /// </summary>
        public bool IsRequired { get; set; }

        /// <summary>
        /// Determines whether or not parameter is mapped from model to server
        /// </summary>
        public bool IsImported => !Utils.IsSameText(SourceParameter, "<Skip>");

        /// <summary>
        /// IsImported is false only when this is "&lt;Skip&gt;", compared through Utils.IsSameText.
        /// </summary>
        public string ServerParameter { get; set; }
        public string SourceParameter { get; set; }
        public string Type { get; set; }

        public object Clone()
        {
            return new ParameterMapping
            {
                Source = Source,
                IsRequired = IsRequired,
                ServerParameter = ServerParameter,
                SourceParameter = SourceParameter,
                Type = Type
            };
        }
    }
}
