using System.Windows;

namespace Melnotro.Edp.Search.Common.View.Views;

/// <summary>
/// Provides ModelPreviews.xaml UI.
/// </summary>
public partial class ModelPreviews
{
    /// <summary>
    /// Registered with ModelPreviews as owner type; defaults to true
    /// so both sections show.
    /// </summary>
    public static readonly DependencyProperty ShowFootPrintsAndOtherModelsAreaProperty =
        DependencyProperty.Register(nameof(ShowFootPrintsAndOtherModelsArea), typeof(bool), typeof(ModelPreviews), new PropertyMetadata(true));

    /// <summary>
    /// Initializes a new instance of the <see cref="ModelPreviews"/> class.
    /// </summary>
    public ModelPreviews()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Whether show FootPrints And OtherModels sections.
    /// </summary>
    public bool ShowFootPrintsAndOtherModelsArea
    {
        get { return (bool)GetValue(ShowFootPrintsAndOtherModelsAreaProperty); }
        set { SetValue(ShowFootPrintsAndOtherModelsAreaProperty, value); }
    }
}
