/*
 * Popup button variant that opens its menu control's context menu below the button, right-aligned
 * to it, and does nothing when there is no menu or it is empty.
 */
namespace Melnotro.ConstraintsManager.UI.Views.Controls.Buttons
{
    using System.Windows;
    using Melnotro.Controls.Wpf;

    public class PopupButtonEx : PopupButton
    {
        /// <inheritdoc />
        protected override void OpenMenu()
        {
            if (this.MenuControl?.ContextMenu is not ContextMenu ctxMenu || !ctxMenu.HasItems)
            {
                return;
            }

            ctxMenu.PlacementTarget = this;
            ctxMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Custom;
            ctxMenu.StaysOpen = false;
            ctxMenu.CustomPopupPlacementCallback = (Size popupSize, Size targetSize, Point _) =>
                [
                    new System.Windows.Controls.Primitives.CustomPopupPlacement
                    {
                        // X is button width minus menu width plus right padding, so a 100-wide
                        // button, a 150-wide menu and padding 4 place the menu at (-46, button
                        // height).
                        Point = new Point(targetSize.Width - popupSize.Width + this.Padding.Right, targetSize.Height),
                    },
                ];
            ctxMenu.IsOpen = true;
        }
    }
}
