namespace System.Diagnostics.CodeAnalysis
{
    /// <summary>
    /// The nullable-analysis attribute of newer frameworks, which net48 lacks (the reader's IsSectionEmpty).
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, Inherited = false)]
    internal sealed class NotNullWhenAttribute : Attribute
    {
        public NotNullWhenAttribute(bool returnValue) => ReturnValue = returnValue;

        public bool ReturnValue { get; }
    }
}
