using System;

namespace Melnotro.Designer.InteractiveProperties.Views
{
    /// <summary>
    /// Hides a property while its object is being placed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class HiddenWhenPlacingAttribute : Attribute
    {
    }
}
