using Melnotro.Edp.ComponentSearch.Interfaces.CategorySettings;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentTypesSettings
{
    /// <summary>Makes the settings tree's component types from the server's categories.</summary>
    public static class SettingsCategoryCreator
    {
        public static SettingsCategoryViewModel CreateServerSubCategory(CategoryTagInfo info, CategoryNameValidator validator)
            => new SettingsCategoryViewModel(info, validator);
    }
}
