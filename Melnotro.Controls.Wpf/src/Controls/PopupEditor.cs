using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// An editor whose template holds a popup named PART_Popup; the popup closes when keyboard focus
    /// leaves the editor and everything in it.
    /// </summary>
    public class PopupEditor : ContentControl
    {
        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusWithinChanged(e);
            if (!(bool)e.NewValue && GetTemplateChild("PART_Popup") is Popup popup)
                popup.IsOpen = false;
        }
    }
}
