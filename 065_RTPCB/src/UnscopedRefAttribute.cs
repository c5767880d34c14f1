namespace System.Diagnostics.CodeAnalysis
{
    /// <summary>
    /// Compiler attribute that net48 lacks: lets a struct member return a reference to the
    /// struct's own fields (used on the ref bool properties of RT_ComponentSearch's results).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
    internal sealed class UnscopedRefAttribute : Attribute
    {
    }
}
