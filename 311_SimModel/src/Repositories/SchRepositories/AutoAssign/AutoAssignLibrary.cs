/*
 * Auto-assigns a simulation model by searching project and installed libraries. It first indexes
 * each library component name to its SIM models. It then asks the name matcher for component names
 * that resemble the search name and tries their models in the matcher's order. The first model
 * whose pins map completely ends the search; otherwise the attempt with the highest mapping
 * percentage is returned. Cancellation stops further attempts and still returns the best attempt
 * found so far.
 */
using RT_Library;
using SimModel.DataModels;
using SimModel.Models;

namespace SimModel.Repositories.SchRepositories.AutoAssign;

public class AutoAssignLibrary : AutoAssignBase
{
    private Dictionary<string, List<(string modelName, string modelPath, string libName)>> GetModelInfosByComponentName()
    {
        var lim = EDP.Utils.LoadIntegratedLibraryManager();
        // Without an integrated library manager there is nothing to enumerate, so the empty index
        // produces no suggestions.
        if (lim is null)
        {
            return new();
        }

        var result = new Dictionary<string, List<(string modelName, string modelPath, string libName)>>();
        var librariesCollector = new LibrariesCollector(true);
        // Project libraries come before installed ones, so their models come first in a
        // component's list when both define the same component name.
        var libraries = librariesCollector.ProjectLibraries.Concat(librariesCollector.InstalledLibraries);

        foreach (var libraryFile in libraries)
        {
            var libName = Path.GetFileName(libraryFile);
            var isIntegratedLibrary = string.Equals(Path.GetExtension(libraryFile), ".IntLib", StringComparison.CurrentCultureIgnoreCase);
            var componentCount = lim.GetComponentCount(libraryFile);
            for (var componentIndex = 0; componentIndex < componentCount; componentIndex++)
            {
                var componentName = lim.GetComponentName(libraryFile, componentIndex);

                // An integrated library can hold several SIM models per component, each located
                // through the manager. Models without a name or without a resolvable path are
                // skipped.
                if (isIntegratedLibrary)
                {
                    var modelCount = lim.ModelCount(componentName, libraryFile, "SIM");
                    for (var modelIndex = 0; modelIndex < modelCount; modelIndex++)
                    {
                        var modelName = lim.ModelName(componentName, libraryFile, "SIM", modelIndex);
                        if (!string.IsNullOrEmpty(modelName))
                        {
                            var modelPath = lim.FindModelLibraryPath(TLibIdentifierKind.eLibIdentifierKind_NameWithType, libraryFile, componentName, modelName, "SIM");
                            if (!string.IsNullOrEmpty(modelPath))
                            {
                                this.AddInfoToResultList(ref result, componentName, modelName, modelPath, libName);
                            }
                        }
                    }
                }
                else
                {
                    // Any other library file is treated as the model file itself, with the
                    // component name as the model name.
                    var modelName = componentName;
                    var modelPath = libraryFile;
                    this.AddInfoToResultList(ref result, componentName, modelName, modelPath, libName);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Groups models under their component name. The same component name in several libraries
    /// collects all their models under one key.
    /// </summary>
    private void AddInfoToResultList(ref Dictionary<string, List<(string modelName, string modelPath, string libName)>> result, string componentName, string modelName, string modelPath, string libName)
    {
        var tuple = (modelName, modelPath, libName);
        if (!result.TryGetValue(componentName, out var modelInfos))
        {
            result.Add(componentName, new List<(string modelName, string modelPath, string libName)> { tuple });
        }
        else
        {
            modelInfos.Add(tuple);
        }
    }

    public override async Task<ModelSearchResult> TryFindModelAsync(string searchName, List<string> pinNames, CancellationToken cancellationToken)
    {
        // The index is rebuilt on every call, so each search enumerates all libraries again.
        var modelInfosByComponentName = this.GetModelInfosByComponentName();
        var libraryComponentNames = modelInfosByComponentName.Keys.ToList();
        this.ClearSearchResultsAndHistory();
        var suggestedNames = await this.GetSuggestedNamesAsync(searchName, libraryComponentNames);
        foreach (var suggestedName in suggestedNames)
        {
            // Breaking out falls through to the best result so far instead of throwing.
            if (cancellationToken.IsCancellationRequested)
            {
                break;
            }

            if (modelInfosByComponentName.TryGetValue(suggestedName, out var modelInfos))
            {
                foreach (var modelInfo in modelInfos)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }

                    var modelName = modelInfo.modelName;
                    var modelPath = modelInfo.modelPath;
                    var libName = modelInfo.libName;
                    var searchHistoryMessage = $"Installed Library {libName}: Model Candidate {modelName}";

                    // Library models are passed with type -1.
                    var searchResult = await this.TryFindModelAndKeepResultAsync(modelPath, modelName, -1, pinNames, searchHistoryMessage);
                    if (searchResult.CompleteSuccess)
                    {
                        return searchResult;
                    }
                }
            }
        }

        return this.GetSearchResultWithMaxPercentage();
    }
}
