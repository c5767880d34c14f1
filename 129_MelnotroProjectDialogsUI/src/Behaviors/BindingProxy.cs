/*
 * Holds any object in the bindable Data property; as a Freezable declared in resources it can take
 * part in the inheriting DataContext, so elements outside the visual tree can bind through it with
 * StaticResource.
 */
using System.Windows;

namespace Melnotro.ProjectDialogs.UI.Behaviors;

public class BindingProxy : Freezable
{
    public static readonly DependencyProperty DataProperty =
        DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));

    protected override Freezable CreateInstanceCore()
    {
        return new BindingProxy();
    }

    public object Data
    {
        get => GetValue(DataProperty);
        set => SetValue(DataProperty, value);
    }
}
