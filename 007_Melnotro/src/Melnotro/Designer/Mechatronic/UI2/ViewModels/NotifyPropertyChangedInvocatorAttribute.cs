using System;

namespace Melnotro.Designer.Mechatronic.UI2.ViewModels
{
    // A variation of the JetBrains annotation NotifyPropertyChangedInvocator updated for this code base.
    // https://www.jetbrains.com/help/resharper/2016.3/Code_Analysis__Code_Annotation_Attributes.html
    internal class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
        /// <summary>
        /// Marker only. It has no members and carries no data.
        /// </summary>
        public NotifyPropertyChangedInvocatorAttribute()
        {
        }
    }
}
