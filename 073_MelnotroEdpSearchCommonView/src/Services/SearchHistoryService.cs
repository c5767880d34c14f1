namespace Melnotro.Edp.Search.Common.View.Services;

/// <summary>
/// The texts searched in a search module, newest first, each once, up to <see cref="MaxCount"/>;
/// an empty text is not kept. One history a module for the session.
/// </summary>
public class SearchHistoryService
{
    public const int MaxCount = 20;

    private static readonly Dictionary<SearchModuleType, SearchHistoryService> services = new();
    private readonly List<string> history = new();

    public static SearchHistoryService GetSearchHistoryService(SearchModuleType moduleType)
    {
        lock (services)
        {
            if (!services.TryGetValue(moduleType, out var service))
            {
                services[moduleType] = service = new SearchHistoryService();
            }

            return service;
        }
    }

    public IReadOnlyList<string> History => history;

    public void AddSearchStringToTheHistory(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return;
        }

        history.RemoveAll(h => string.Equals(h, text, StringComparison.OrdinalIgnoreCase));
        history.Insert(0, text);
        if (history.Count > MaxCount)
        {
            history.RemoveRange(MaxCount, history.Count - MaxCount);
        }
    }
}
