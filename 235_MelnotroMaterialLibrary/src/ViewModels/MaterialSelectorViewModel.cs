/*
 * Provides what the material grid binds to: the library data source and the grid, column,
 * attached-property and visual-metadata providers, all resolved once from the container when the
 * view model is built. The selected type and entity ids raise change notifications when set.
 * SelectedEntityReference is worked out on each read by asking the data source for the reference
 * of the chosen id.
 */
using System;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Wpf;
using Melnotro.MaterialLibrary.Component.Configuration;

namespace Melnotro.MaterialLibrary.ViewModels
{
    /// <summary>
    /// The material selector: the library's grid of the materials of SelectedTypeId; the material
    /// chosen (SelectedEntityId) is given back as a reference.
    /// </summary>
    public class MaterialSelectorViewModel : ViewModelBase
    {
        private Guid selectedTypeId;
        private Guid? selectedEntityId;

        public MaterialSelectorViewModel(IDIContainer container) : base(container)
        {
            // New materials default to the user source named in Config.
            DefaultSourceName = Config.UserSourceName;
            LibraryDataSource = container.Resolve<IExtensibleLibraryDataSource>();
            GridSettingsIdProvider = container.Resolve<IEntityGridSettingsIdProvider>();
            ColumnsProvider = container.Resolve<IColumnsProvider>();
            AttachedPropertiesProvider = container.Resolve<IAttachedPropertiesProvider>();
            PropertyVisualMetadataProvider = container.Resolve<IPropertyVisualMetadataProvider>();
        }

        public string DefaultSourceName { get; }
        public IExtensibleLibraryDataSource LibraryDataSource { get; }
        public IEntityGridSettingsIdProvider GridSettingsIdProvider { get; }
        public IColumnsProvider ColumnsProvider { get; }
        public IAttachedPropertiesProvider AttachedPropertiesProvider { get; }
        public IPropertyVisualMetadataProvider PropertyVisualMetadataProvider { get; }

        public Guid SelectedTypeId
        {
            get => selectedTypeId;
            // SetAndNotify stores the value and raises the change notification.
            set => SetAndNotify(ref selectedTypeId, value);
        }

        public Guid? SelectedEntityId
        {
            get => selectedEntityId;
            // SelectedEntityReference below is derived from this value each time it is read.
            set => SetAndNotify(ref selectedEntityId, value);
        }

        /// <summary>The chosen material, or null when none is chosen.</summary>
        public EntityReference? SelectedEntityReference =>
            SelectedEntityId.HasValue ? LibraryDataSource.GetEntityReference(SelectedEntityId.Value) : null;
    }
}
