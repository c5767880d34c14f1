/*
 * Footprint view model that adds revision details and a default flag. A footprint counts as
 * managed exactly when revision info was supplied, so passing null marks it unmanaged.
 */
using System;
using Melnotro.Edp.Search.Common.View.ViewModels.Common;
using Melnotro.Edp.UI.Controls;
using Melnotro.Edp.UI.ViewModels;

namespace Melnotro.Edp.Search.Common.View.ViewModels.ModelPreviews;

public class PcbFootprintRevisionViewModel : PcbFootprintViewModel
{
    public PcbFootprintRevisionViewModel(
        PcbFootprintData model,
        Func<PcbFootprintViewModel, bool> getIsCurrent,
        RevisionInfoViewModel revisionInfo,
        bool isDefault)
        : base(model, getIsCurrent)
    {
        RevisionInfo = revisionInfo;
        IsDefault = isDefault;
    }

    public RevisionInfoViewModel RevisionInfo { get; }

    public bool IsManaged => RevisionInfo is not null;

    public bool IsDefault { get; }
}
