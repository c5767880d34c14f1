/*
 * Other-model view model for managed components; it adds revision details, built from the
 * preview's RevisionInfo, to the name and type.
 */
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;
using Melnotro.Edp.Search.Common.View.ViewModels.Common;

namespace Melnotro.Edp.Search.Common.View.ViewModels.ModelPreviews;

public class ManagedOtherModelViewModel : OtherModelViewModel
{
    public ManagedOtherModelViewModel(OtherModel preview) : base(preview)
    {
        RevisionInfo = new RevisionInfoViewModel(preview.RevisionInfo);
    }

    public RevisionInfoViewModel RevisionInfo { get; }
}
