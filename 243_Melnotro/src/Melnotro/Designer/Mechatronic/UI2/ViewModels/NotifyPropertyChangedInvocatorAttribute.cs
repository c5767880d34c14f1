/*
 * Declares an attribute with no members, usable only as a marker.
 */
using System;

namespace Melnotro.Designer.Mechatronic.UI2.ViewModels
{
    internal class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
        public NotifyPropertyChangedInvocatorAttribute()
        {
        }
    }
}
