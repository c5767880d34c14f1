/*
 * Code-behind event handlers for the pages and layers view. Text boxes take focus when they become
 * visible. Mouse wheel input over a list is re-raised on the list's visual parent. On a preview
 * mouse down, the row under the pointer is selected and focused. Clicks whose target sits under a
 * Popup are left alone, which GetRoot detects.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews;
using Melnotro.Common.Dialogs.FabricationDialog.Helpers;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Views
{
    /// <summary>
    /// Interaction logic for PagesAndLayersView.xaml.
    /// </summary>
    public partial class PagesAndLayersView : UserControl
    {
        #region Constructors
        /// <summary>
        /// Create new instance of PagesAndLayersView.
        /// </summary>
        public PagesAndLayersView()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Casts NewValue to bool, so it must be attached to a bool change such as visibility; on
        /// becoming visible, the text is selected so typing replaces it.
        /// </summary>
        private void NameTextBoxVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            System.Windows.Controls.TextBox textBox = sender as System.Windows.Controls.TextBox;
            if ((textBox is not null) && (bool)e.NewValue)
            {
                textBox.Focus();
                textBox.SelectAll();
            }
        }

        /// <summary>
        /// Same as for the name box, but only focuses, leaving any search text unselected.
        /// </summary>
        private void TextBoxSearchVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            TextBoxSearch textBoxSearch = sender as TextBoxSearch;
            if ((textBoxSearch is not null) && (bool)e.NewValue)
            {
                textBoxSearch.Focus();
            }
        }

        /// <summary>
        /// Re-raises a fresh wheel event with the same device, timestamp and delta on the visual
        /// parent. Returns early when the pointer is left of or above the list, e.g. at (-3, 10),
        /// or when the hit test finds nothing.
        /// </summary>
        private void OnLayersPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (sender is Melnotro.Controls.Wpf.ListView listView && VisualTreeHelper.GetParent(listView) is UIElement parentOuter)
            {
                Point mousePosition = e.GetPosition(listView);
                if (mousePosition.X < 0 || mousePosition.Y < 0)
                {
                    return;
                }
                else if (VisualTreeHelper.HitTest(listView, mousePosition) == null)
                {
                    return;
                }

                var argsnew = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
                {
                    RoutedEvent = MouseWheelEvent
                };

                parentOuter.RaiseEvent(argsnew);
            }
        }

        /// <summary>
        /// Walks visual ancestors of element, excluding element itself, and returns the first
        /// logical parent of type T. Returns null for a null element or when none matches.
        /// </summary>
        private DependencyObject GetRoot<T>(DependencyObject element)
        {
            if (element is null)
            {
                return null;
            }

            // Only checks for LogicalParent root.
            for (DependencyObject parent = VisualTreeHelper.GetParent(element); parent != null; parent = VisualTreeHelper.GetParent(parent))
            {
                DependencyObject result = LogicalTreeHelper.GetParent(parent);
                if (result is T)
                {
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Any exception in this handler is caught and ignored, so a failed lookup leaves the click
        /// unhandled here.
        /// </summary>
        private void OnLayersPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // A click inside a Popup must not change the list selection.
                if (GetRoot<Popup>(e.Device.Target as DependencyObject) != null)
                {
                    return;
                }

                if (sender is Melnotro.Controls.Wpf.ListView listView)
                {
                    Point mousePosition = e.GetPosition(listView);

                    // Only acts when the hit test at the pointer finds a visual.
                    if (VisualTreeHelper.HitTest(listView, mousePosition)?.VisualHit is DependencyObject element)
                    {
                        // Tree rows expose their item through Node; plain list rows expose it
                        // through DataContext.
                        if (listView is LayersTreeListView)
                        {
                            TreeListViewItem container = LayoutHelperEx.FindParentObject<TreeListViewItem>(element);
                            // A hit outside any row selects nothing.
                            if (container == null)
                            {
                                return;
                            }

                            listView.SelectedItem = container.Node;
                            container.Focus();
                        }
                        else
                        {
                            System.Windows.Controls.ListViewItem container = LayoutHelperEx.FindParentObject<System.Windows.Controls.ListViewItem>(element);
                            if (container == null)
                            {
                                return;
                            }

                            listView.SelectedItem = container.DataContext;
                            container.Focus();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
