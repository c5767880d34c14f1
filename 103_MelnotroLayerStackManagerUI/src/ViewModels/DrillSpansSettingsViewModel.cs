using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.Infrastructure.Wpf;
using Melnotro.LayerStackManager.UI.Services;

namespace Melnotro.LayerStackManager.UI.ViewModels
{
    /// <summary>
    /// View Model for the Back Drill editor settings in the Settings panel.
    /// </summary>
    public class DrillSpansSettingsViewModel : DocumentViewChildViewModelBase, IMainSettingsChildViewModel
    {
        public const string CViewId = "DrillSpansSettings";
        public const string CViewDisplayName = "Back Drills";

        public DrillSpansSettingsViewModel(DocumentViewModelBase documentViewModel) : base(documentViewModel)
        {
        }

        public override string ViewId => CViewId;

        public string AssociatedMainViewName => DrillSpansMainViewModel.CViewId;

        public override string ViewDisplayName => CViewDisplayName;

        /// <summary>
        /// The key used to store and retrieve the column settings for the Back Drills grid
        /// </summary>
        public string GrigSettingsKey => DrillSpansMainViewModel.CGridSettingsKey;

        public ITypeMetadataProvider LayerSchema => Document.LayerSchema;

        /// <summary>
        /// Assumes the document view model is a DocumentSettingsDialogViewModel; any other makes the cast
        /// throw.
        /// </summary>
        protected override IEntityGridSettingsIdProvider CreateGridSettingsProvider()
        {
            return new LayerGridSettingsIdProvider(
                                    ViewModelPath.Combine(
                                                    ((DocumentSettingsDialogViewModel)DocumentViewModel).SettingsBasePath,
                                                    DrillSpansMainViewModel.CViewId));
        }
    }
}
