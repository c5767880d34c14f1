/*
 * Holds one simulation model's name, text and optional revision details; HasRevisionInfo is true
 * only when revision info was passed, and the default argument leaves it null.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.View.ViewModels.Common;

namespace Melnotro.Edp.Search.Common.View.ViewModels.ModelPreviews;

public class SimModelContentViewModel : NotifyPropertyChangedBase
{
    public string Name { get; }
    public RevisionInfoViewModel RevisionInfo { get; }

    public bool HasRevisionInfo => RevisionInfo is not null;

    public string ModelText { get; }

    public SimModelContentViewModel(string name, string modelText, RevisionInfoViewModel revisionInfo = null)
    {
        Name = name;
        RevisionInfo = revisionInfo;
        ModelText = modelText;
    }
}
