/*
 * Holds any object in the Data dependency property so XAML can bind to it through a resource;
 * deriving from Freezable lets such a resource take part in bindings.
 */
using System.Windows;

namespace Melnotro.ProjectDialogs.UI.Core;

public class BindingProxy : Freezable
{
    public static readonly DependencyProperty DataProperty =
        DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy),
            new UIPropertyMetadata(null));

    public object Data
    {
        get => GetValue(DataProperty);
        set => SetValue(DataProperty, value);
    }

    protected override Freezable CreateInstanceCore()
    {
        return new BindingProxy();
    }
}
