/*
 * Code-behind for a compact user control that exposes a ShowComponentPhoto flag, registered as a
 * dependency property so XAML can bind or style it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.Edp.PartSearch.Views.PartSearch;

public partial class ComponentBriefCompact : UserControl
{
    /// <summary>
    /// Defaults to true, so the photo shows unless it is turned off.
    /// </summary>
    public static readonly DependencyProperty ShowComponentPhotoProperty = DependencyProperty.Register(nameof(ShowComponentPhoto), typeof(bool), typeof(ComponentBriefCompact), new PropertyMetadata(true));

    public ComponentBriefCompact()
    {
        InitializeComponent();
    }

    public bool ShowComponentPhoto
    {
        get => (bool)GetValue(ShowComponentPhotoProperty);
        set => SetValue(ShowComponentPhotoProperty, value);
    }
}
