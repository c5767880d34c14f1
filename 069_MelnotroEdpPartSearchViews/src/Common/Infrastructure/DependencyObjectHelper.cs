/*
 * Defines an attached DataContext property, so any DependencyObject can carry one extra object
 * value that bindings or code can read.
 */
using System.Windows;

namespace Melnotro.Edp.PartSearch.Views.Common.Infrastructure
{
    public class DependencyObjectHelper
    {
        /// <summary>
        /// Plain PropertyMetadata has no inheritance flag, so unlike FrameworkElement.DataContext
        /// this value does not flow down to child elements.
        /// </summary>
        public static readonly DependencyProperty DataContextProperty = DependencyProperty.RegisterAttached(
            "DataContext", typeof(object), typeof(DependencyObjectHelper), new PropertyMetadata(null));

        public static object GetDataContext(DependencyObject obj)
        {
            return obj.GetValue(DataContextProperty);
        }

        public static void SetDataContext(DependencyObject obj, object value)
        {
            obj.SetValue(DataContextProperty, value);
        }
    }
}
