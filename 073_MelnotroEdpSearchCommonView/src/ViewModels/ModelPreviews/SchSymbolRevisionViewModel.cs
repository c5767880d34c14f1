/*
 * Schematic symbol view model that stores the revision details supplied by the caller as given,
 * without checks.
 */
using Melnotro.Edp.Search.Common.View.ViewModels.Common;
using Melnotro.Edp.UI.ViewModels;

namespace Melnotro.Edp.Search.Common.View.ViewModels.ModelPreviews;

public class SchSymbolRevisionViewModel : SchSymbolViewModel
{
    public SchSymbolRevisionViewModel(RevisionInfoViewModel revisionInfo)
    {
        RevisionInfo = revisionInfo;
    }

    public RevisionInfoViewModel RevisionInfo { get; }
}
