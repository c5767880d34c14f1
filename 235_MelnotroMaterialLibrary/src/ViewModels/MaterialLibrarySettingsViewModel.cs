/*
 * Gathers what the material library settings view binds to. The caller passes in the grid settings
 * key and type id, and the default source name comes from Config.UserSourceName. Four providers
 * are resolved from the DI container once, in the constructor. Every value is read-only after
 * construction except CanEditSettings.
 */
using System;

using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Wpf;
using Melnotro.MaterialLibrary.Component.Configuration;

namespace Melnotro.MaterialLibrary.ViewModels
{
    public class MaterialLibrarySettingsViewModel: ViewModelBase
    {
        public MaterialLibrarySettingsViewModel(IDIContainer container, string gridSettingsKey, Guid typeId) : base(container)
        {
            GrigSettingsKey = gridSettingsKey;
            TypeId = typeId;
            DefaultSourceName = Config.UserSourceName;
            // The providers are resolved eagerly here, so each interface must already be
            // registered in the container when the view model is created.
            GridSettingsIdProvider = container.Resolve<IEntityGridSettingsIdProvider>();
            ColumnsProvider = container.Resolve<IColumnsProvider>();
            AttachedPropertiesProvider = container.Resolve<IAttachedPropertiesProvider>();
            PropertyVisualMetadataProvider = container.Resolve<IPropertyVisualMetadataProvider>();
            CanEditSettings = true;
        }

        /// <summary>
        /// This is the only settable property. It starts as true, so a caller that wants editing
        /// locked must set it to false after construction.
        /// </summary>
        public bool CanEditSettings { get; set; }
        public string GrigSettingsKey { get; }
        public Guid TypeId { get; }
        public string DefaultSourceName { get; }

        public IEntityGridSettingsIdProvider GridSettingsIdProvider { get; }
        public IColumnsProvider ColumnsProvider { get; }
        public IAttachedPropertiesProvider AttachedPropertiesProvider { get; }
        public IPropertyVisualMetadataProvider PropertyVisualMetadataProvider { get; }
    }
}
