namespace Melnotro.Edp.Search.Common.View.ViewModels.Details;

/// <summary>
/// Told which preview source a part's preview sources loader has selected, or that there is none.
/// </summary>
public interface IPreviewSourceSelectable
{
    void OnPreviewSourceChanged(PreviewSourceViewModel newSource);

    void OnNoPreviewSource();
}
