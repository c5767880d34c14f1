/*
 * Auto-assigns a model from simulation library files found under the preferences model directory.
 * The directory is scanned recursively, and every model and subcircuit in those files is indexed
 * by name together with its file and type. The name matcher then ranks the indexed names against
 * the search name. Candidates are tried in that order: a complete pin mapping returns at once,
 * otherwise the attempt with the highest percentage is returned. Errors while reading a directory
 * are swallowed, so an unreadable folder only drops its own files.
 */
using SimModel.Infrastructure;
using SimModel.Models;

namespace SimModel.Repositories.SchRepositories.AutoAssign;

public class AutoAssignLocal : AutoAssignBase
{
    private readonly string localLibrariesDirectory;

    public AutoAssignLocal()
    {
        // The directory is read once at construction, so a later change of the preference needs a
        // new instance.
        this.localLibrariesDirectory = SimUtils.GetSimPreferencesModelPath();
    }

    public override async Task<ModelSearchResult> TryFindModelAsync(string searchName, List<string> pinNames, CancellationToken cancellationToken)
    {
        var modelInfosByModelName = await this.GetLocalLibrariresModelInfoAsync(cancellationToken);
        var localLibraryModelNames = modelInfosByModelName.Keys.ToList();
        this.ClearSearchResultsAndHistory();
        var suggestedNames = await this.GetSuggestedNamesAsync(searchName, localLibraryModelNames);
        foreach (var modelName in suggestedNames)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                break;
            }

            if (modelInfosByModelName.TryGetValue(modelName, out var modelInfos))
            {
                foreach (var modelInfo in modelInfos)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }

                    var modelPath = modelInfo.modelPath;
                    var modelType = modelInfo.modelType;
                    // The history shows only the file name, so same-named files in different
                    // folders read alike.
                    var libName = Path.GetFileName(modelPath);
                    var searchHistoryMessage = $"Local Library {libName}: Model Candidate {modelName}";

                    var searchResult = await this.TryFindModelAndKeepResultAsync(modelPath, modelName, modelType, pinNames, searchHistoryMessage);
                    if (searchResult.CompleteSuccess)
                    {
                        return searchResult;
                    }
                }
            }
        }

        return this.GetSearchResultWithMaxPercentage();
    }

    private async Task<Dictionary<string, List<(string modelPath, int modelType)>>> GetLocalLibrariresModelInfoAsync(CancellationToken cancellationToken)
    {
        // Key: modelName; Value: [modelPath, modelType]
        var result = new Dictionary<string, List<(string modelPath, int modelType)>>();

        await Task.Run(() =>
        {
            foreach (var filename in this.GetLocalLibraries(cancellationToken))
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    // Returning from the lambda ends the scan, and whatever was indexed up to that
                    // point is still returned.
                    return;
                }

                // Names and types are paired by index. A name found in several files, or twice in
                // one file, gets one entry per occurrence under the same key.
                SimDataEngineImports.CollectAllModelsAndSubckts(filename, out var modelNames, out var modelTypes);

                for (var i = 0; i < modelNames.Count; i++)
                {
                    var modelName = modelNames[i];
                    var modelType = modelTypes[i];
                    var model = (filename, modelType);
                    if (!result.ContainsKey(modelName))
                    {
                        result.Add(modelName, new() { model });
                    }
                    else
                    {
                        result[modelName].Add(model);
                    }
                }
            }
        });

        return result;
    }

    private IEnumerable<string> GetLocalLibraries(CancellationToken cancellationToken)
    {
        // Every file is listed with "*.*" and the simulation file-type check does the filtering.
        return this.SafeEnumerateFiles(this.localLibrariesDirectory, "*.*", SearchOption.AllDirectories, cancellationToken)
            .Where(filename => SimUtils.IsSimulationLibraryFileType(filename));
    }

    /// <summary>
    /// Recurses into each subdirectory before listing the current folder's files, so deeper files
    /// come first. A failure while listing subdirectories skips the recursion but still lists this
    /// folder's files. A failure while listing files keeps the subdirectory results.
    /// </summary>
    private IEnumerable<string> SafeEnumerateFiles(string path, string searchPattern, SearchOption searchOption, CancellationToken cancellationToken)
    {
        var result = new List<string>();

        if (searchOption == SearchOption.AllDirectories)
        {
            try
            {
                var directories = Directory.EnumerateDirectories(path);

                foreach (string directory in directories)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return result;
                    }

                    result.AddRange(this.SafeEnumerateFiles(directory, searchPattern, searchOption, cancellationToken));
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        try
        {
            // TakeWhile stops the lazy enumeration once cancellation is requested. AddRange is
            // what drives the enumeration, so errors raised during it are caught here.
            var files = Directory.EnumerateFiles(path, searchPattern)
                .TakeWhile(filename => !cancellationToken.IsCancellationRequested);
            result.AddRange(files);
        }
        catch (Exception)
        {
            // ignored
        }

        return result;
    }
}
