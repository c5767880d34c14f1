/*
 * Loads the preview sources for a part, fills Sources and selects the first one. Each change of
 * SelectedSource, including that first selection, is reported to an optional notify target. A null
 * or empty result reports that there is no source instead. The constructor that takes a ready list
 * sets no target, so it sends no notifications.
 */
using System;
using System.Collections.Generic;
using Melnotro.Controls.Wpf;
using System.Linq;
using System.Threading.Tasks;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Details;

public class PreviewSourcesLoaderViewModel : LoaderViewModelBase<IEnumerable<PreviewSourceViewModel>>
{
    private readonly IPreviewSourceSelectable sourceChangedNotifyTarget;
    private PreviewSourceViewModel selectedSource;

    public PreviewSourcesLoaderViewModel(IEnumerable<PreviewSourceViewModel> result)
        : base(result)
    {
    }

    public PreviewSourcesLoaderViewModel(Func<Task<IEnumerable<PreviewSourceViewModel>>> resultTaskCreator, IPreviewSourceSelectable sourceChangedNotifyTarget)
        : base(resultTaskCreator)
    {
        this.sourceChangedNotifyTarget = sourceChangedNotifyTarget;
    }

    public ObservableCollectionEx<PreviewSourceViewModel> Sources { get; } = new();

    public PreviewSourceViewModel SelectedSource
    {
        get => selectedSource;
        set
        {
            SetAndRun(ref selectedSource, value, OnSourceChanged);
        }
    }

    protected override void OnLoaded(IEnumerable<PreviewSourceViewModel> result)
    {
        if (result != null && result.Any())
        {
            // Selecting the first source here runs OnSourceChanged, so the target hears about the
            // initial source as well.
            Sources.AddRange(result);
            SelectedSource = Sources.First();
        }
        else
        {
            OnNoSource();
        }

        HasResult = Sources.Any();
    }

    private void OnSourceChanged()
    {
        sourceChangedNotifyTarget?.OnPreviewSourceChanged(SelectedSource);
    }

    private void OnNoSource()
    {
        sourceChangedNotifyTarget?.OnNoPreviewSource();
    }
}
