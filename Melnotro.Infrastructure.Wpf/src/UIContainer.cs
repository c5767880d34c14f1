using System.Windows;
using Melnotro.Infrastructure.Composition;

namespace Melnotro.Infrastructure.Wpf
{
    /// <summary>
    /// The DI container of a part of the element tree: set on an element, it is inherited by every
    /// element below it, so a view finds its container through its ancestors.
    /// </summary>
    public static class UIContainer
    {
        public static readonly DependencyProperty DIContainerProperty =
            DependencyProperty.RegisterAttached("DIContainer", typeof(IDIContainer), typeof(UIContainer),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static void SetDIContainer(DependencyObject element, IDIContainer value)
        {
            element.SetValue(DIContainerProperty, value);
        }

        public static IDIContainer GetDIContainer(DependencyObject element)
        {
            return (IDIContainer)element.GetValue(DIContainerProperty);
        }
    }
}
