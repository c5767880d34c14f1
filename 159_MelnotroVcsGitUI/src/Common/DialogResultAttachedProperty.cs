/*
 * Attached property that lets a view model close a WPF window by binding a bool? to it; each
 * change is copied onto Window.DialogResult.
 */
using System;
using System.Windows;

namespace Melnotro.Vcs.Git.UI.Common
{
    public class DialogResultAttachedProperty : DependencyObject
    {
        public static readonly DependencyProperty DialogResultProperty =
            DependencyProperty.RegisterAttached("DialogResult", typeof(bool?), typeof(DialogResultAttachedProperty), new PropertyMetadata(null, OnDialogResultChanged));

        /// <summary>
        /// This fires only when the value actually changes, so setting the same value again does
        /// nothing. On elements other than a Window, the change is ignored.
        /// </summary>
        private static void OnDialogResultChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            if (!(dependencyObject is Window window))
            {
                return;
            }

            // WPF accepts DialogResult only on a window opened with ShowDialog, and assigning it
            // closes that window.
            window.DialogResult = (bool?)e.NewValue;
        }

        public static bool? GetDialogResult(DependencyObject dependencyObject)
        {
            if (dependencyObject == null)
            {
                throw new ArgumentNullException(nameof(dependencyObject));
            }
            return (bool?)dependencyObject.GetValue(DialogResultProperty);
        }

        public static void SetDialogResult(DependencyObject dependencyObject, object value)
        {
            if (dependencyObject == null)
            {
                throw new ArgumentNullException(nameof(dependencyObject));
            }
            dependencyObject.SetValue(DialogResultProperty, value);
        }
    }
}
