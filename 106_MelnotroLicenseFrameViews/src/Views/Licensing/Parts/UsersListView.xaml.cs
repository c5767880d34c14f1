/*
 * Code-behind that manages keyboard focus around the list's popup (PartPopup) and its data grid.
 * Opening the popup stores the focused element and moves focus into the popup content. Enter
 * restores focus to that element and closes the popup, and closing clears the stored element.
 * After a sort, focus goes back to the sender and StaysOpen is switched true and then false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;

namespace Melnotro.License.FrameViews.Views.Licensing.Parts
{
    /// <summary>
    /// Interaction logic for UsersListView.xaml
    /// </summary>
    public partial class UsersListView : UserControl
    {
        #region Fields
        /// <summary>
        /// Set when the popup opens and cleared when it closes. Null means there is nothing to
        /// restore.
        /// </summary>
        private IInputElement elementToReturnFocusOnClose;
        #endregion

        #region Constructors
        public UsersListView()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handlers
        private void DataGrid_OnSorting(object sender, DataGridSortingEventArgs e)
        {
            // If the sender is not an IInputElement, this is null and null is passed to
            // Keyboard.Focus.
            var rootElement = sender as IInputElement;

            // Queued at Input priority, so it runs after the sorting handler returns rather than
            // during it. StaysOpen ends as false.
            Dispatcher.InvokeAsync(() =>
            {
                Keyboard.Focus(rootElement);
                PartPopup.StaysOpen = true;
                PartPopup.StaysOpen = false;
            }, DispatcherPriority.Input);
        }

        private void PartPopup_OnOpened(object sender, EventArgs e)
        {
            elementToReturnFocusOnClose = Keyboard.FocusedElement;
            // Moves focus to the next focusable element after the popup's child, taking it into
            // the popup content.
            PartPopup.Child.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        private void PartPopup_OnKeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter is handled. Setting Handled stops further routing of the key event, while
            // other keys pass on untouched.
            if (e.Key == Key.Enter)
            {
                if (elementToReturnFocusOnClose != null)
                {
                    Keyboard.Focus(elementToReturnFocusOnClose);
                }

                PartPopup.IsOpen = false;
                e.Handled = true;
            }
        }

        private void PartPopup_OnClosed(object sender, EventArgs e)
        {
            elementToReturnFocusOnClose = null;
        }
        #endregion
    }
}
