using Melnotro.Controls.Wpf;
using Melnotro.License.FrameViews.Infrastructure.ViewModels;
using Melnotro.License.FrameViews.Models.Licenses;
using Melnotro.License.FrameViews.Repositories;
using System.Windows.Input;

namespace Melnotro.License.FrameViews.ViewModels.Licensing.Parts
{
    /// <summary>
    /// Wraps one seat lease of a license for display and lets it be force-returned. Both the seat
    /// and its license are kept because the repository's check and release calls take the pair.
    /// User, expiration and usage are read from the seat on each access.
    /// </summary>
    public class SeatViewModel : ViewModelBase
    {
        private readonly Seat seat;
        private readonly Models.Licenses.License license;
        private readonly IRepository repository;
        private ICommand releaseCommand;

        public SeatViewModel(Seat seat, Models.Licenses.License license, IRepository repository)
        {
            this.seat = seat;
            this.license = license;
            this.repository = repository;
        }

        public Seat Seat => seat;

        public string User => seat.UserName;

        public string Expiration => seat.Expiration;

        public string Usage => seat.Usage;

        /// <summary>
        /// Built once on first read; CanRelease asks the repository each time it is evaluated, so
        /// the answer follows the current seat state.
        /// </summary>
        public ICommand ReleaseCommand => releaseCommand ?? (releaseCommand = new SimpleCommand(Release, CanRelease));

        private bool CanRelease()
        {
            return repository.CanForceReturnLease(seat, license);
        }

        private void Release()
        {
            repository.ForceReturnLease(seat, license);
        }
    }
}
