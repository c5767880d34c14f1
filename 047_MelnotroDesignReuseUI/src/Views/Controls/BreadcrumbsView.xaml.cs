/*
 * Lets XAML bind a collection of breadcrumb providers and the selected IBreadcrumbsProvider to
 * this control. Each CLR property only wraps GetValue and SetValue on its registered dependency
 * property.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.DesignReuse.UI.Views.Controls;

public partial class BreadcrumbsView : UserControl
{
    public BreadcrumbsView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The default is null and no change callback is registered, so a new value is just stored for
    /// bindings and triggers no code here.
    /// </summary>
    public static readonly DependencyProperty ProvidersSourceProperty = DependencyProperty.Register(
        nameof(ProvidersSource), typeof(IEnumerable), typeof(BreadcrumbsView), new PropertyMetadata(default(IEnumerable)));

    public IEnumerable ProvidersSource
    {
        get => (IEnumerable)GetValue(ProvidersSourceProperty);
        set => SetValue(ProvidersSourceProperty, value);
    }

    public static readonly DependencyProperty SelectedProviderProperty = DependencyProperty.Register(
        nameof(SelectedProvider), typeof(IBreadcrumbsProvider), typeof(BreadcrumbsView), new PropertyMetadata(default(IBreadcrumbsProvider)));

    public IBreadcrumbsProvider SelectedProvider
    {
        get => (IBreadcrumbsProvider)GetValue(SelectedProviderProperty);
        set => SetValue(SelectedProviderProperty, value);
    }
}
