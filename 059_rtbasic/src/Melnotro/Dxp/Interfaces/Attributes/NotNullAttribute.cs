using System;

namespace Melnotro.Dxp.Interfaces.Attributes
{
    /// <summary>
    /// Marks a parameter, field, property or return value that is never null (086's harness adapters
    /// read it here and, under another version's name, in Melnotro.DotNetUtils.Contracts).
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.ReturnValue | AttributeTargets.Method)]
    public sealed class NotNullAttribute : Attribute
    {
    }
}
