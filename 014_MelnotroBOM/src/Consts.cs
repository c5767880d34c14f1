using JetBrains.Annotations;

namespace Melnotro.BOM
{
    /// <summary>
    /// A collection of well-known constants.
    /// </summary>
    [PublicAPI]
    public static class Consts
    {
        /// <summary>
        /// Parameter delimiter for multi-value parameters.
        /// </summary>
        public const char ParameterDelimiter = '|';

        /// <summary>
        /// Sub-parameter delimiter for parameters pairs.
        /// </summary>
        public const char SubParameterDelimiter = '¦';

        /// <summary>
        /// Quote character for string embedded with spaces and ';'.
        /// </summary>
        public const char QuoteChar = '\"';

        /// <summary>
        /// Common project file data parameter name.
        /// </summary>
        public const string OwnerProject = "[Project]";

        /// <summary>
        /// Default active document name.
        /// </summary>
        public const string DefaultBomDocument = "[ActiveBOM Document]";
    }
}
