using System;

namespace Melnotro.Designer.SdDrawing.Implementation.Extensions
{
    /// <summary>
    /// On View only attribute. Used for properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ObservablePropertyAttribute : Attribute
    {
        /// <summary>
        /// The attribute only marks a property and holds no data.
        /// </summary>
        public ObservablePropertyAttribute()
        {
        }
    }
}
