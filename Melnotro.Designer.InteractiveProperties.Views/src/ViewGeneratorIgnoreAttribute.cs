using System;

namespace Melnotro.Designer.InteractiveProperties.Views
{
    /// <summary>
    /// Keeps a view-model property out of the editors the panel's view generator makes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ViewGeneratorIgnoreAttribute : Attribute
    {
    }
}
