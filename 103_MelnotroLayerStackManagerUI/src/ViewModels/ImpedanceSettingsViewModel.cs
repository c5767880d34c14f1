#region Using directives
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.Infrastructure.Wpf;
using Melnotro.LayerStackManager.UI.Services;
using Melnotro.LayerStackManager.UI.ViewModels.Abstracts;
#endregion

namespace Melnotro.LayerStackManager.UI.ViewModels;

/// <summary>
/// View model for displaying impedance settings.
/// </summary>
public class ImpedanceSettingsViewModel : DocumentViewChildViewModelBase, IMainSettingsChildViewModel
{
    #region Constants
    /// <summary>
    /// The display name is also the associated main view name and the last segment of the grid
    /// settings path.
    /// </summary>
    public const string CViewId = $"ImpedanceSettings";
    public const string CViewDisplayName = "Impedance";
    #endregion

    #region Constructors
    public ImpedanceSettingsViewModel(DocumentViewModelBase documentViewModel)
        : base(documentViewModel)
    {
    }
    #endregion

    #region Public properties
    public override string ViewId => CViewId;

    public string AssociatedMainViewName => CViewDisplayName;
    public override string ViewDisplayName => CViewDisplayName;

    /// <summary>
    /// Path for the grid settings provider
    /// </summary>
    public string GrigSettingsKey => "ImpedanceGrid";

    /// <summary>
    /// Supplemental access to layer schema.
    /// </summary>
    public ITypeMetadataProvider LayerSchema => Document.LayerSchema;
    #endregion

    #region Methods
    /// <summary>
    /// The document view model must be a DocumentSettingsDialogViewModel, or the cast throws
    /// InvalidCastException. The path is SettingsBasePath combined with "Impedance".
    /// </summary>
    protected override IEntityGridSettingsIdProvider CreateGridSettingsProvider() =>
        new LayerGridSettingsIdProvider(ViewModelPath.Combine(((DocumentSettingsDialogViewModel)DocumentViewModel).SettingsBasePath, CViewDisplayName));
    #endregion
}
