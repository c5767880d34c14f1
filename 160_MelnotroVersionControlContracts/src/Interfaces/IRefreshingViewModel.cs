/*
 * View model contract with two settable flags and a Refresh whose forced argument defaults to
 * false.
 */
namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IRefreshingViewModel
    {
        bool IsLoading { get; set; }
        bool InRefresh { get; set; }

        void Refresh(bool forced = false);
    }
}
