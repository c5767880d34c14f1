/*
 * Brief for an unmanaged component, built from the DTO with the server-model flag always false.
 */
using Melnotro.Edp.Search.Common.View.ViewModels.Details.Dto;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Details;

public class UnmanagedComponentBriefViewModel : ComponentBriefViewModel
{
    public UnmanagedComponentBriefViewModel(ComponentBriefDto dto) : base(dto, false)
    {
    }
}
