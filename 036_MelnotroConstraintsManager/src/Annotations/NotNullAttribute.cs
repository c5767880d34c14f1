using System;

namespace Melnotro.ConstraintsManager.Annotations
{
    /// <summary>
    /// Code-analysis mark: the value is never null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Method | AttributeTargets.ReturnValue)]
    public sealed class NotNullAttribute : Attribute
    {
    }
}
