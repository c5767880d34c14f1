/*
 * Other-model view model for unmanaged components; it adds nothing to the base name and type.
 */
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;

namespace Melnotro.Edp.Search.Common.View.ViewModels.ModelPreviews;

public class UnmanagedOtherModelViewModel : OtherModelViewModel
{
    public UnmanagedOtherModelViewModel(OtherModel preview) : base(preview)
    {
    }
}
