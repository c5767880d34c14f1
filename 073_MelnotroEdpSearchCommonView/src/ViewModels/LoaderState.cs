namespace Melnotro.Edp.Search.Common.View.ViewModels;

/// <summary>
/// Where a loader stands: not started, loading, loaded with work going on that it finishes itself,
/// ready. Loaded, Working and Work are other versions' names of these states.
/// </summary>
public enum LoaderState
{
    None,
    Loading,
    LoadingContinuesManually,
    Ready,
    Loaded = Ready,
    Working = LoadingContinuesManually,
    Work = Ready
}
