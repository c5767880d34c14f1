/*
 * Turns a double-click on a Border inside a DataGrid row into a match or unmatch command. It
 * climbs the visual tree from the Border to the row, then to the grid, and calls the grid's
 * IManualLinkDialog data context according to the type of the row's item.
 */
namespace Melnotro.WSM.Dialogs.ManualLinkDialog.Behaviors
{
    using DevExpress.Mvvm.UI.Interactivity;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Melnotro.WSM.Dialogs.ManualLinkDialog.ViewModels;

    internal class DataRowDoubleClickBehavior : Behavior<Border>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.MouseLeftButtonDown += this.OnMouseLeftButtonDown;
        }

        protected override void OnDetaching()
        {
            this.AssociatedObject.MouseLeftButtonDown -= this.OnMouseLeftButtonDown;
            base.OnDetaching();
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Single clicks pass through untouched; only the second click of a double-click acts.
            if (e.ClickCount != 2)
            {
                return;
            }

            var row = FindParent<DataGridRow>(this.AssociatedObject);
            if (row?.Item == null)
            {
                return;
            }

            var context = FindParent<DataGrid>(row)?.DataContext as IManualLinkDialog;

            if (context == null)
            {
                return;
            }

            var item = row?.Item;

            // IManualLink is tested first, so an item that implements both interfaces triggers
            // TryMatch and never TryUnMatch.
            if (item is IManualLink)
            {
                context.TryMatch();
                return;
            }

            if (item is IManualMatched)
            {
                context.TryUnMatch();
            }
        }

        /// <summary>
        /// Starts at the given object itself, then follows visual parents upward, and returns null
        /// if the root is reached without finding a T.
        /// </summary>
        private static T FindParent<T>(DependencyObject child)

            where T : DependencyObject
        {
            DependencyObject tempCurrent = child;

            while (tempCurrent != null)
            {
                if (tempCurrent is T variable)
                {
                    return variable;
                }

                tempCurrent = VisualTreeHelper.GetParent(tempCurrent);
            }

            return null;
        }
    }
}
