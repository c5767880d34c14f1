/*
 * Attached property that, once switched on for an element, swallows its RequestBringIntoView
 * events by marking them handled, so an ancestor ScrollViewer does not scroll to that element.
 */
using System.Windows;

namespace CSharpPlugin.Panels.Helpers
{
    public class RequestBringIntoViewSuppressBehavior
    {
        public static bool GetIsEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEnabledProperty);
        }

        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnabledProperty, value);
        }

        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(RequestBringIntoViewSuppressBehavior), new PropertyMetadata(false, OnIsEnabledPropertyChanged));

        /// <summary>
        /// The callback runs only when the value actually changes, so an element left at the
        /// default false is never subscribed.
        /// </summary>
        private static void OnIsEnabledPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement control = (FrameworkElement)sender;

            if (control == null) return;
            
            control.RequestBringIntoView += OnRequestBringIntoView;
        }

        private static void OnRequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            e.Handled = true;
        }
    }
}
