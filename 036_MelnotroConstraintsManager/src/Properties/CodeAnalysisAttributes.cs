// The trimming attributes that ConstraintDocumentXmlSerializer.ByLayerWriters.cs carries, which net48 lacks.
namespace System.Diagnostics.CodeAnalysis
{
    /// <summary>
    /// Inherited = false keeps this attribute off derived classes and overriding members; being
    /// internal, the type is not visible to other assemblies.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Class, Inherited = false)]
    internal sealed class RequiresUnreferencedCodeAttribute : Attribute
    {
        public RequiresUnreferencedCodeAttribute(string message) { Message = message; }
        public string Message { get; }
    }

    /// <summary>
    /// AllowMultiple lets one target carry several suppressions, each with its own category and
    /// check id.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    internal sealed class UnconditionalSuppressMessageAttribute : Attribute
    {
        public UnconditionalSuppressMessageAttribute(string category, string checkId) { Category = category; CheckId = checkId; }
        public string Category { get; }
        public string CheckId { get; }
        /// <summary>
        /// Set only by named argument, so it stays null when omitted.
        /// </summary>
        public string Justification { get; set; }
    }
}
