/*
 * Handles input for the board view. Ctrl plus the mouse wheel zooms the board branch section, and
 * a plain wheel is handed to the grid scroll behavior. The view also keeps the add-content
 * button's popup menu in step with the board renderer's context menu, copying enabled state and
 * child commands for each insert direction. Pressing a popup button suppresses the renderer's drag
 * events.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Melnotro.Infrastructure.Wpf;
using Melnotro.LayerStackManager.Module.ViewModels;

namespace Melnotro.LayerStackManager.Module.Views
{
    /// <summary>
    /// Interaction logic for BoardMainView.xaml
    /// </summary>
    public partial class BoardMainView : DIView
    {
        /// <summary>
        /// Each wheel notch scales both axes by this factor. Two notches in give 1.1 × 1.1 = 1.21,
        /// and one notch in followed by one out returns to 1.0.
        /// </summary>
        private const double ScaleRate = 1.1;

        public BoardMainView()
        {
            InitializeComponent();
        }

        private void GridOnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                // A Delta of zero falls to the else branch and zooms out.
                if (e.Delta > 0)
                {
                    BoardBranchSectionRenderScale.ScaleX *= ScaleRate;
                    BoardBranchSectionRenderScale.ScaleY *= ScaleRate;
                }
                else
                {
                    BoardBranchSectionRenderScale.ScaleX /= ScaleRate;
                    BoardBranchSectionRenderScale.ScaleY /= ScaleRate;
                }
            }
            else
            {
                Melnotro.LayerStackManager.UI.Behaviors.GridScrollBehavior.DxArrangerMouseWheel(ScrollViewer, e);
            }
        }

        /// <summary>
        /// According to XAML logic AddContentButton takes item collection from BoardRender context menu
        /// But context isn't static element so it should be updated dynamically
        /// </summary>
        private void OnContextMenuChanged(object sender, EventArgs e)
        {
            if (AddContentButton?.PopupMenuItems == null ||
                BoardRenderer?.ContextMenu == null)
            {
                return;
            }

            var boardRenderMenuItems = BoardRenderer.ContextMenu.Items.OfType<MenuItem>().ToArray();
            var addContentButtonMenuItems = AddContentButton.PopupMenuItems.OfType<MenuItem>().ToArray();
            // Items in the two menus are paired by a Tag equal to an insert direction value. A
            // direction missing from either menu is skipped.
            foreach (var direction in Enum.GetValues(typeof(LayerStackManager.Services.LayerStackInsertDirection)))
            {
                var boardMenuItem = boardRenderMenuItems.FirstOrDefault(x => Equals(x.Tag, direction));
                var addMenuItem = addContentButtonMenuItems.FirstOrDefault(x => Equals(x.Tag, direction));

                if (boardMenuItem != null && addMenuItem != null)
                {
                    addMenuItem.IsEnabled = boardMenuItem.IsEnabled;
                    // Children are rebuilt as new MenuItem objects rather than moved, since a WPF
                    // element can have only one logical parent. Only MenuItem children are copied,
                    // so other item types such as separators are dropped.
                    addMenuItem.Items.Clear();
                    foreach (MenuItem child in boardMenuItem.Items.OfType<MenuItem>())
                    {
                        var item = new MenuItem
                        {
                            Header = child.Header,
                            Command = child.Command,
                            CommandParameter = child.CommandParameter
                        };

                        addMenuItem.Items.Add(item);
                    }
                }
            }
        }

        private void OnPreviewPopupButtonClick(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            BoardRenderer?.SuppressDragEvents();
        }
    }
}
