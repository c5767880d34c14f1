using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.UI.ViewModels.Common;

namespace Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog
{
    /// <summary>
    /// The create dialog's list of where a project can be made (the connected server or the
    /// workspace panel, version control, the file system, other servers), those shown for the
    /// connection; selecting one selects its category.
    /// </summary>
    public class NavigationPaneViewModel : NotifyPropertyChangedBase
    {
        private readonly List<CategoryBaseViewModel> categories;
        private CategoryBaseViewModel selectedCategory;

        public NavigationPaneViewModel(CreateProjectCategoryCloudViewModel cloud, CreateProjectCategoryMelnotro365ViewModel melnotro365,
            CreateProjectCategoryVcsViewModel vcs, CreateProjectCategoryLocalViewModel local, CreateProjectCategoryNexusServersViewModel nexusServers)
        {
            categories = new List<CategoryBaseViewModel> { cloud, melnotro365, vcs, local, nexusServers };
        }

        public IEnumerable<CategoryBaseViewModel> Categories => categories.Where(c => c.IsShown);

        public CategoryBaseViewModel SelectedCategory
        {
            get => selectedCategory;
            set
            {
                var previous = selectedCategory;
                if (!Set(ref selectedCategory, value))
                    return;
                previous?.UnSelect();
                if (value is CreateProjectCategoryBaseViewModel templates)
                    templates.InitProjectType();
                value?.Select();
            }
        }

        /// <summary>Selects the shown category named so (by its name or place, whatever the case), else the first shown.</summary>
        public void Select(string category)
        {
            SelectedCategory = Categories.FirstOrDefault(c => !string.IsNullOrEmpty(category)
                    && (string.Equals(c.Name, category, System.StringComparison.OrdinalIgnoreCase)
                        || string.Equals(c.Location.ToString(), category, System.StringComparison.OrdinalIgnoreCase)))
                ?? Categories.FirstOrDefault();
        }
    }
}
