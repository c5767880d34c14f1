/*
 * Lets a list view step the selected items up or down through a pair of bound commands, using the
 * mouse wheel or the Left and Right keys. Setting IsVisibilityChangedByMouseWheel hooks the
 * preview wheel and key events, and both handlers run the same loop. Each selected item is passed
 * as the command parameter and is gated by CanExecute.
 */
using Melnotro.Controls.Wpf;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views.Behaviors
{
    public class ObjectVisibilityBehavior
    {
        /// <summary>
        /// Only the act of changing this value matters; the change callback never reads the new
        /// value.
        /// </summary>
        public static readonly DependencyProperty IsVisibilityChangedByMouseWheelProperty =
            DependencyProperty.RegisterAttached("IsVisibilityChangedByMouseWheel", typeof(bool), typeof(ObjectVisibilityBehavior),
                new UIPropertyMetadata(false, OnIsVisibilityChangedByMouseWheelChanged));

        /// <summary>
        /// Run once per selected item, with that item as the parameter, on a right arrow or an
        /// upward wheel turn.
        /// </summary>
        public static readonly DependencyProperty IncreaseChangeCommandProperty =
            DependencyProperty.RegisterAttached("IncreaseChangeCommand", typeof(ICommand), typeof(ObjectVisibilityBehavior));

        public static readonly DependencyProperty DecreaseChangeCommandProperty =
            DependencyProperty.RegisterAttached("DecreaseChangeCommand", typeof(ICommand), typeof(ObjectVisibilityBehavior));

        public static bool GetIsVisibilityChangedByMouseWheel(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsVisibilityChangedByMouseWheelProperty);
        }

        public static void SetIsVisibilityChangedByMouseWheel(DependencyObject obj, bool value)
        {
            obj.SetValue(IsVisibilityChangedByMouseWheelProperty, value);
        }

        public static ICommand GetIncreaseChangeCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(IncreaseChangeCommandProperty);
        }

        public static void SetIncreaseChangeCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(IncreaseChangeCommandProperty, value);
        }

        public static ICommand GetDecreaseChangeCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(DecreaseChangeCommandProperty);
        }

        public static void SetDecreaseChangeCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(DecreaseChangeCommandProperty, value);
        }

        /// <summary>
        /// Only a ListView gets handlers; any other element ignores the property.
        /// </summary>
        private static void OnIsVisibilityChangedByMouseWheelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ListView listView)
            {
                listView.PreviewMouseWheel += OnMouseWheel;
                listView.PreviewKeyDown += OnKeyDown;
            }
        }

        private static void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Right maps to increase and Left to decrease; every other key passes through
            // untouched.
            if (e.Key == Key.Left || e.Key == Key.Right)
            {
                var listView = (ListView)sender;
                if (listView?.SelectedItems != null && listView.SelectedItems.Count > 0)
                {
                    // The type check is exact, so it matches only that TextBox class and not its
                    // subclasses, letting arrows move the caret while editing.
                    if (e.OriginalSource?.GetType() != typeof(Melnotro.Controls.Wpf.TextBox))
                    {
                        foreach (var item in listView.SelectedItems)
                        {
                            ICommand command = e.Key == Key.Right ? GetIncreaseChangeCommand(listView) : GetDecreaseChangeCommand(listView);
                            if (command != null && command.CanExecute(item))
                            {
                                command.Execute(item);
                            }
                        }
                        // Marking the key handled stops the list from also using the arrow, even
                        // when no command ran.
                        e.Handled = true;
                    }
                }
            }
        }

        private static void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var listView = (ListView)sender;
            if (listView?.SelectedItems != null && listView.SelectedItems.Count > 0)
            {
                // The hit test finds the element under the pointer, so scrolling over an
                // unselected row leaves the event alone and the list scrolls normally.
                var hitTest = VisualTreeHelper.HitTest(listView, e.GetPosition(listView));
                if (hitTest?.VisualHit is FrameworkElement element && element.DataContext != null &&
                    listView.SelectedItems.Contains(element.DataContext))
                {
                    foreach (var item in listView.SelectedItems)
                    {
                        // A delta of zero or below selects decrease, so one notch up (positive)
                        // increases and one notch down (negative) decreases.
                        ICommand command = e.Delta > 0 ? GetIncreaseChangeCommand(listView) : GetDecreaseChangeCommand(listView);
                        if (command != null && command.CanExecute(item))
                        {
                            command.Execute(item);
                        }
                    }
                    // Handling the event keeps the list from scrolling while it changes values.
                    e.Handled = true;
                }
            }
        }
    }
}
