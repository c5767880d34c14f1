namespace Melnotro.Edp.ComponentSearch.Interfaces.CategorySettings;

/// <summary>
/// The server's component types as the component type settings edit them: read as a tree (with
/// the templates giving each), added, updated, removed and merged; the vault's folders; the
/// templates, released again when their component type changes; the user's rights on them.
/// </summary>
public interface IComponentSettingsServerInteraction
{
    Task<CategoryTagInfo[]> GetAllCategories();

    CategoryTagInfo[] GetAllFolders();

    void AddNewCategories(CategoryTagInfo[] newCategoryInfos);

    Task AddNewCategoriesAsync(CategoryTagInfo[] newCategoryInfos);

    void RemoveCategories(CategoryTagInfo[] categoriesToDelete);

    void UpdateCategories(CategoryTagInfo[] categoriesToUpdate);

    Task UpdateCategoriesAsync(CategoryTagInfo[] categoriesToUpdate);

    bool CanDeleteCategory(CategoryTagInfo category);

    Task MergeComponentTypes(IList<CategoryTagInfo> sourceCategory, IList<TemplateInfo> templatesFromSourceCategories, CategoryTagInfo targetCategory);

    Task UpdateComponentTypesForTemplates(IList<TemplateInfo> updatedTemplates, bool existingComponentsUpdateNeeded);

    void UpdateCategoriesCache();

    void CheckCategoriesPermissions(out bool canAdd, out bool canUpdate, out bool canDelete);

    Task<IList<TemplateInfo>> GetAllAvailableTemplatesInfoAsync();
}
