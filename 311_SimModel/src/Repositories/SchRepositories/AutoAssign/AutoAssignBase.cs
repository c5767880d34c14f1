/*
 * Shared machinery for automatic model assignment. Subclasses search a source for models whose
 * names resemble a search name, and each candidate they try is mapped against the pin list and
 * recorded. Every attempt appends a message to the history list and a result to the result list,
 * and the best result is later picked by mapping percentage. The instance keeps both lists between
 * calls, so a subclass clears them at the start of each search. Server downloads look up the vault
 * by GUID, fetch the revision's cached file and turn it into a model selection.
 */
using SimModel.Infrastructure;
using SimModel.Models;

namespace SimModel.Repositories.SchRepositories.AutoAssign;

public abstract class AutoAssignBase : IAutoAssign
{
    private readonly List<ModelSearchResult> searchResultList = new();

    private readonly List<string> searchHistory = new();

    public abstract Task<ModelSearchResult> TryFindModelAsync(string searchName, List<string> pinNames, CancellationToken cancellationToken);

    protected void ClearSearchResultsAndHistory()
    {
        this.searchResultList.Clear();
        this.searchHistory.Clear();
    }

    /// <summary>
    /// Returns the default value when no candidate has been tried since the last clear. On equal
    /// percentages the earliest added result wins, because OrderByDescending keeps the original
    /// order of ties.
    /// </summary>
    protected ModelSearchResult GetSearchResultWithMaxPercentage() =>
        this.searchResultList
            .OrderByDescending(x => x.MappingPercentage)
            .FirstOrDefault();

    protected async Task<ModelSelectionResult> TryDownloadModelFromServerAsync(string vaultGuid, string revisionGuid)
    {
        var vaultManager = EDP.Utils.GetVaultManager();
        var vault = vaultManager.GetInstalledVaultByGUID(vaultGuid);
        // An unknown vault GUID ends the download with the empty selection and no request to the
        // server.
        if (vault is null)
        {
            return ModelSelectionResult.EmptyResult;
        }

        return await this.TryDownloadModelFromServerAsync(vault, revisionGuid);
    }

    protected async Task<ModelSelectionResult> TryDownloadModelFromServerAsync(Rt_EDMS.IEDMS_Vault vault, string revisionGuid)
    {
        var fileResult = await vault.GetItemRevisionCachedFilesPathAsync(revisionGuid);
        if (fileResult is not null && fileResult.GetSuccess())
        {
            string filePath = fileResult.GetFilePath();
            // Library identifier and path are passed empty and the type as -1, so the selection is
            // built from the cached file alone; the helper's bool result is not checked.
            SimUtils.TryGetCachedModelFromServer(string.Empty, string.Empty, -1, filePath, out var modelSelectionResult);
            return modelSelectionResult;
        }

        return ModelSelectionResult.EmptyResult;
    }

    protected async Task<List<string>> GetSuggestedNamesAsync(string searchName, List<string> nameCandidates)
    {
        var result = new List<string>();
        // The matcher runs on a worker thread, and the order of its output list is the order in
        // which subclasses try candidates.
        await Task.Run(() => { SimDataEngineImports.ComponentNameMatching(searchName, nameCandidates, out result); });
        return result;
    }

    protected async Task<ModelSearchResult> TryFindModelAndKeepResultAsync(string modelPath, string modelName, int modelType, List<string> pinNames, string searchHistoryMessage)
    {
        this.searchHistory.Add(searchHistoryMessage);

        var (mappingPercentage, pinOrder)
            = await this.TryMapSymbolAsync(modelPath, modelName, modelType, pinNames);

        var modelSelectionResult = new ModelSelectionResult(true, modelName, modelType, modelPath);
        // Example: 75 becomes 0.75 and is formatted as a percent string in the current culture. A
        // value of 100 or more leaves the text empty.
        string percentage = mappingPercentage < 100 ? (mappingPercentage / 100.0).ToString("P") : string.Empty;
        var result = new ModelSearchResult(modelSelectionResult, pinOrder, mappingPercentage, percentage, this.searchHistory);
        this.searchResultList.Add(result);

        return result;
    }

    private async Task<(int mappingPercentage, List<int> pinOrder)> TryMapSymbolAsync(string modelPath, string modelName, int modelType, List<string> pinNames)
    {
        var pinOrder = new List<int>();
        int mappingPercentage = 0;

        // Without both a path and a name nothing is mapped, so the result keeps 0 percent and an
        // empty pin order.
        if (!string.IsNullOrEmpty(modelPath) && !string.IsNullOrEmpty(modelName))
        {
            await Task.Run(() =>
            {
                var modelText = SimDataEngineImports.ExtractModelWithDependencies(SimSupportImports.GetModelFileText(modelPath), modelName, modelType);
                SimDataEngineImports.TryMapSymbolWithModelText(modelName, modelText, pinNames, out pinOrder, out mappingPercentage);
            });
        }

        return (mappingPercentage, pinOrder);
    }
}
