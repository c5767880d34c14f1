using Melnotro.Edp.Search.Common.View.ViewModels.Details;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.Edp.Search.Common.View.Views;

/// <summary>
/// Provides ComponentBrief.xaml UI.
/// </summary>
public partial class ComponentBrief
{
    /// <summary>
    /// Use Doc where ReferenceDesignator instead of HDoc
    /// </summary>
    public static readonly DependencyProperty UseReferencesLinksProperty = DependencyProperty.Register(
        nameof(UseReferencesLinks), typeof(bool), typeof(ComponentBrief), new PropertyMetadata(false));

    /// <summary>
    /// Show component photo. Use this flag to hide when the design item has more than one component link.
    /// </summary>
    public static readonly DependencyProperty ShowComponentPhotoProperty =
        DependencyProperty.Register(nameof(ShowComponentPhoto), typeof(bool), typeof(ComponentBrief),
            new PropertyMetadata(true));

    /// <summary>
    /// Use Doc where ReferenceDesignator instead of HDoc.
    /// </summary>
    public bool UseReferencesLinks
    {
        // Defaults to false; the references links flag is read by the XAML bindings.
        get => (bool)GetValue(UseReferencesLinksProperty);
        set => SetValue(UseReferencesLinksProperty, value);
    }

    /// <summary>
    /// Show component photo. Use this flag to hide when the design item has more than one component link.
    /// </summary>
    public bool ShowComponentPhoto
    {
        // Defaults to true, so the photo shows unless a host turns it off.
        get => (bool)GetValue(ShowComponentPhotoProperty);
        set => SetValue(ShowComponentPhotoProperty, value);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ComponentBrief"/> class.
    /// </summary>
    public ComponentBrief()
    {

        // The control has no logic of its own; everything comes from the XAML bindings against the
        // details view model.
        this.InitializeComponent();
    }
}
