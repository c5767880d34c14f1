using System.Windows;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// Marks an editor whose value is undefined (the edited objects hold different values): its
    /// ValueDefined is false then; editors are defined unless marked.
    /// </summary>
    public static class UndefinedValueService
    {
        public static readonly DependencyProperty ValueDefinedProperty = DependencyProperty.RegisterAttached(
            "ValueDefined", typeof(bool), typeof(UndefinedValueService), new FrameworkPropertyMetadata(true));

        public static bool GetValueDefined(DependencyObject element) => (bool)element.GetValue(ValueDefinedProperty);

        public static void SetValueDefined(DependencyObject element, bool value) => element.SetValue(ValueDefinedProperty, value);
    }
}
