namespace System.Diagnostics.CodeAnalysis
{
    /// <summary>
    /// The nullable-analysis attribute net48 lacks: the value is not null when the member returns.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue, Inherited = false)]
    internal sealed class NotNullAttribute : Attribute
    {
    }
}
