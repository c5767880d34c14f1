/*
 * Builds one selectable entry per available template for a component type and preselects those
 * whose Guid appears in the type's associated ids. After construction, each selection change marks
 * the type's info as needing a template update and refreshes the summary text.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.ComponentSearch.Interfaces.CategorySettings;
using Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentTypesSettings;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    /// <summary>
    /// The templates a component type can be associated with, those associated selected; a change
    /// of the selection marks the type's templates to be updated on the server.
    /// </summary>
    public class SettingsCategoryTemplatesViewModel : NotifyPropertyChangedBase
    {
        private readonly SettingsCategoryViewModel category;
        /// <summary>
        /// OnSelectedTemplatesChanged does nothing until the constructor ends, so any call made
        /// while the entries are created leaves NeedToUpdateTemplates unset.
        /// </summary>
        private readonly bool isInitialized;

        public SettingsCategoryTemplatesViewModel(SettingsCategoryViewModel category, IEnumerable<TemplateInfo> allTemplates)
        {
            this.category = category;
            // HashSet's default string comparer is case-sensitive, so a template Guid differing
            // only in case is not preselected.
            var associated = new HashSet<string>(category.Info.AssociatedTemplateIds);
            Templates = new ObservableCollectionEx<CategoryTemplateViewModel>(allTemplates.Select(t =>
                new CategoryTemplateViewModel(this, t.Name, t.Guid, t.FolderGuid, t.DefaultFolderName, associated.Contains(t.Guid))));
            isInitialized = true;
        }

        public ObservableCollectionEx<CategoryTemplateViewModel> Templates { get; }

        public IEnumerable<string> SelectedTemplateIds => Templates.Where(t => t.IsSelected).Select(t => t.Guid);

        /// <summary>
        /// Selected templates A and B give "A, B", in the order of Templates.
        /// </summary>
        public string SelectedTemplatesText => string.Join(", ", Templates.Where(t => t.IsSelected).Select(t => t.DisplayValue));

        public void OnSelectedTemplatesChanged()
        {
            if (!isInitialized)
            {
                return;
            }

            // Set only here and never cleared in this class.
            category.Info.NeedToUpdateTemplates = true;
            OnPropertyChanged(nameof(SelectedTemplatesText));
        }
    }
}
