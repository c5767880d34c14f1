using System;
using Melnotro.ExtensibleLibraries;
using Melnotro.LayerStackManager.UI.Services;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Notification;
using Melnotro.ExtensibleLibraries.Wpf;

namespace Melnotro.LayerStackManager.UI.ViewModels
{
    /// <summary>
    /// View Model for the Via Type editor settings in the Settings panel.
    /// </summary>
    public class ViaSpansSettingsViewModel : DocumentViewChildViewModelBase, IMainSettingsChildViewModel
    {
        public const string CViewId = "ViaSpansSettings";
        public const string CViewDisplayName = "Via Types";

        public ViaSpansSettingsViewModel(DocumentViewModelBase documentViewModel) : base(documentViewModel)
        {
        }

        public override string ViewId => CViewId;

        public string AssociatedMainViewName => ViaSpansMainViewModel.CViewId;

        public override string ViewDisplayName => CViewDisplayName;

        /// <summary>
        /// The key used to store and retrieve the column settings for the Via Types grid
        /// </summary>
        public string GrigSettingsKey => ViaSpansMainViewModel.CGridSettingsKey;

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
                                                    ViaSpansMainViewModel.CViewId));
        }
    }
}
