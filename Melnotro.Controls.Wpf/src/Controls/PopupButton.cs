using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace Melnotro.Controls.Wpf
{
    /// <summary>A button that opens a menu of <see cref="PopupMenuItems"/> (its XAML children) below itself when clicked.</summary>
    [ContentProperty(nameof(PopupMenuItems))]
    public class PopupButton : System.Windows.Controls.Button
    {
        private readonly System.Windows.Controls.ContextMenu popupMenu = new System.Windows.Controls.ContextMenu();

        /// <summary>The items of the menu the button opens.</summary>
        public System.Windows.Controls.ItemCollection PopupMenuItems => popupMenu.Items;

        protected override void OnClick()
        {
            base.OnClick();
            if (popupMenu.Items.Count == 0)
                return;
            popupMenu.PlacementTarget = this;
            popupMenu.Placement = PlacementMode.Bottom;
            popupMenu.IsOpen = true;
        }
    }
}
