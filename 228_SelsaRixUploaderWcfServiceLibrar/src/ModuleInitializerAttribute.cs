namespace System.Runtime.CompilerServices
{
    /// <summary>The compiler attribute of module initializers, which net48 lacks.</summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
