using Melnotro.Controls.Wpf;
using Melnotro.License.FrameViews.Repositories;
using Infrastructure.Messaging.Interfaces;
using RT_LicenseManagement;
using System.Windows.Input;

namespace Melnotro.License.FrameViews.ViewModels.Licensing.Parts
{
    /// <summary>
    /// View model for a viewer license row. It always shows a dash placeholder for subscription
    /// renewal. It also shows the placeholder for license type when the license comes from the
    /// local machine. Getting a viewer license, and whether that is possible, are both delegated to
    /// the repository, with no license argument.
    /// </summary>
    internal class ViewerLicenseViewModel : LicenseBaseViewModel
    {
        /// <summary>
        /// The placeholder is a dash with a space on each side, used wherever a value should look
        /// deliberately empty.
        /// </summary>
        private const string UserFriendlyEmptyName = " – ";

        public ViewerLicenseViewModel(
            [NotNull] Models.Licenses.License license,
            [NotNull] IRepository repository,
            [NotNull] IMessenger messenger,
            [NotNull] IMelnotroAccountViewModel accountViewModel)
            : base(license, repository, messenger, accountViewModel)
        {
        }

        private ICommand getViewerLicenseCommand;

        public ICommand GetLicenseCommand => getViewerLicenseCommand ?? (getViewerLicenseCommand = new SimpleCommand(GetViewerLicense, CanGetViewerLicense));

        public override string SubscriptionRenew => UserFriendlyEmptyName;

        /// <summary>
        /// Only a local-machine source hides the type; every other source keeps the base class
        /// text.
        /// </summary>
        public override string LicenseTypeString => LicenseSource == TLicenseSource.SOURCE_LOCALMACHINE ? UserFriendlyEmptyName : base.LicenseTypeString;

        protected bool CanGetViewerLicense()
        {
            return Repository.CanGetViewerLicense();
        }

        protected void GetViewerLicense()
        {
            Repository.GetViewerLicense();
        }
    }
}
