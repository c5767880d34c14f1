using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Repositories;

namespace SIAnalyzer.UI.Helpers;

/// <summary>
/// Runs the repository's long steps for the view models: a failure is written to the simulation log
/// (the repository's) instead of reaching the command that started it.
/// </summary>
public static class ProcessingHelper
{
    public static async Task LoadDocumentDataAndProcessErrors(ISIARepository repository)
    {
        try
        {
            await repository.LoadDocumentData();
        }
        catch (Exception ex)
        {
            repository.LogSimulationError(ex);
        }
    }

    public static async Task AnalyzeAndProcessErrors(ISIARepository repository, params INetConstraintsWrapperDataModel[] nets)
    {
        try
        {
            await repository.Analyze(nets);
        }
        catch (Exception ex)
        {
            repository.LogSimulationError(ex);
        }
    }

    /// <summary>
    /// Lets the UI thread draw (the loading message, progress) between the steps of a long task.
    /// </summary>
    public static async Task AllowUiUpdate()
    {
        await Task.Yield();
    }
}
