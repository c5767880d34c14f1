using System.Windows;

namespace Melnotro.ConstraintsManager.UI.Views.Behaviors
{
    /// <summary>
    /// services class to provide system columns extension
    /// </summary>
    public class SystemColumn
    {
        /// <summary>
        /// Attached flag that marks a grid column as a system column; the column menu adds no
        /// custom entries for such columns.
        /// </summary>
        public static readonly DependencyProperty IsSystemColumnProperty =
            DependencyProperty.RegisterAttached("IsSystemColumn", typeof(bool), typeof(SystemColumn), new PropertyMetadata(false));

        public static void SetIsSystemColumn(DependencyObject element, bool value)
        {
            element.SetValue(IsSystemColumnProperty, value);
        }

        public static bool GetIsSystemColumn(DependencyObject element)
        {
            // A null element counts as a system column, so clicking the DevExpress grid menu does not fail.
            if (element is null)
                return true;

            return (bool)element.GetValue(IsSystemColumnProperty);
        }
    }
}
