namespace Melnotro.Edp.ComponentSearch.Interfaces.Settings;

/// <summary>
/// Settings of the component search stored as JSON by its options manager: which categories of a
/// source's tree are expanded.
/// </summary>
public class CategoriesSettings
{
    public CategoriesSettings()
    {
    }

    public CategoriesSettings(List<CategoryParameters> categorySettingsList)
    {
        CategorySettingsList = categorySettingsList;
    }

    public List<CategoryParameters> CategorySettingsList { get; set; }
}
