using System;

namespace Melnotro.ConstraintsManager.Annotations
{
    /// <summary>
    /// Code-analysis mark: the value may be null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Method | AttributeTargets.ReturnValue)]
    public sealed class CanBeNullAttribute : Attribute
    {
    }
}
