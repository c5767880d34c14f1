namespace Microsoft.CodeAnalysis
{
    using System;

    /// <summary>
    /// Indicates that code is embedded in the compilation of a different assembly.
    /// May be ignored by tools that merge assemblies.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class EmbeddedAttribute : Attribute
    {
    }
}
