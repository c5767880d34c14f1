using System;

namespace Melnotro.Designer.InteractiveProperties.Views
{
    /// <summary>
    /// Marks a view model whose view the panel builds ahead, before its data objects are first shown.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WarmUpAttribute : Attribute
    {
    }
}
