namespace System.Diagnostics.CodeAnalysis
{
    /// <summary>The compiler's nullability attribute, which net48 lacks (used by LayerSchema.Extensions).</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue, Inherited = false)]
    internal sealed class MaybeNullAttribute : Attribute
    {
    }
}
