/*
 * Stores the recently used category ids as one semicolon-joined setting value and maps them back
 * to category view models. Every registration reloads the list, moves the id to the front and
 * saves at once. The popular categories seed the list until a value is stored.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf.Settings;
using Melnotro.Edp.Search.Common.View.ViewModels;

namespace Melnotro.Edp.Search.Common.View.Services;

/// <summary>
/// The categories used last, kept in the panel's settings (most recent first, at most
/// <see cref="MaxCount"/>); before any use, the given most popular categories stand in.
/// </summary>
public class RecentCategoriesService : IRecentCategoriesService
{
    private const string SettingName = "RecentCategories";
    private const int MaxCount = 5;
    private readonly ISettingsManager settingsManager;
    private readonly IReadOnlyList<string> mostPopularCategories;

    public RecentCategoriesService(ISettingsManager settingsManager, IEnumerable<string> mostPopularCategories)
    {
        this.settingsManager = settingsManager;
        this.mostPopularCategories = (mostPopularCategories ?? Enumerable.Empty<string>()).ToList();
    }

    public void RegisterCategoryUsage(string uniqueServerId)
    {
        if (string.IsNullOrEmpty(uniqueServerId))
        {
            return;
        }

        // Any earlier occurrence is dropped first, so an id appears only once. Stored a;b;c;d;e
        // plus a use of c gives c;a;b;d;e; a use of f then gives f;c;a;b;d.
        var ids = Load().Where(id => id != uniqueServerId).ToList();
        ids.Insert(0, uniqueServerId);
        settingsManager.GetOrCreateSetting(SettingName, string.Empty).SettingValue = string.Join(";", ids.Take(MaxCount));
        settingsManager.SaveSettings();
    }

    public IEnumerable<CategoryViewModel> GetRecentCategories(IEnumerable<CategoryViewModel> categories)
    {
        var categoryList = categories.ToList();
        // Keeps the stored order and skips ids that have no matching category.
        return Load()
            .Select(id => categoryList.FirstOrDefault(category => category.UniqueServerId == id))
            .Where(category => category != null)
            .ToList();
    }

    private IList<string> Load()
    {
        var stored = settingsManager.GetOrCreateSetting(SettingName, string.Empty).SettingValue as string;
        // A missing or non-string value also counts as empty.
        return string.IsNullOrEmpty(stored) ? mostPopularCategories.ToList() : stored.Split(';').ToList();
    }
}
