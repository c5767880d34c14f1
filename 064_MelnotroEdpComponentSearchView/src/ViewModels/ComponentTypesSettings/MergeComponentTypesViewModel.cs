/*
 * Backs a merge of component types: the user picks the category to keep, and
 * ComponentTypesToMergeNames lists the others. When a single source name was given, that name is
 * shown as is instead.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentTypesSettings
{
    public class MergeComponentTypesViewModel : NotifyPropertyChangedBase
    {
        private readonly string singleSourceCategoryName;
        private SettingsCategoryViewModel selectedCategory;

        public ObservableCollectionEx<SettingsCategoryViewModel> CategoriesToMerge { get; }

        public SettingsCategoryViewModel SelectedCategory
        {
            get => selectedCategory;
            set
            {
                Set(ref selectedCategory, value);
                // The names text depends on the selection, so its notice is raised as well.
                OnPropertyChanged(nameof(ComponentTypesToMergeNames));
            }
        }

        /// <summary>
        /// For A, B and C with A selected this gives "B, C"; an empty list with no single name
        /// gives an empty string.
        /// </summary>
        public string ComponentTypesToMergeNames => singleSourceCategoryName ?? string.Join(", ",
                                                        CategoriesToMerge.Where(c => c != SelectedCategory).Select(c => c.DisplayValue));

        public MergeComponentTypesViewModel(IList<SettingsCategoryViewModel> categoriesToMerge, string singleSourceCategoryName = null)
        {
            this.singleSourceCategoryName = singleSourceCategoryName;
            CategoriesToMerge = new ObservableCollectionEx<SettingsCategoryViewModel>(categoriesToMerge);
            // Assigned after the fields it reads are set, since the setter raises the names
            // notice; an empty list selects null.
            SelectedCategory = CategoriesToMerge.Any() ? CategoriesToMerge.First() : null;
        }
    }
}
