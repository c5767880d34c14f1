/*
 * View model for a single license row, adding seat, renewal, download, buy and contact-us actions
 * on top of LicenseBaseViewModel. Each command sends its work to IRepository with the wrapped
 * License. The two async request flows raise a busy flag and await the repository. On success they
 * record the request in SentRequestsTracker by serial number and raise change notifications, so
 * the view can reflect a request already sent. A RequestLicenseException is turned into a message
 * box. The main action button offers either buy or contact-us, chosen by the host product's
 * "ADAsApp" UI feature, which is read on every property get.
 */
using Melnotro.Controls.Wpf;
using Melnotro.License.FrameViews.Exceptions;
using Melnotro.License.FrameViews.Infrastructure.ViewModels;
using Melnotro.License.FrameViews.Models.Licenses;
using Melnotro.License.FrameViews.Repositories;
using Melnotro.License.FrameViews.TradeIn;
using Infrastructure.Messaging.Interfaces;
using RT_LicenseManagement;
using Wpf.Messages;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Melnotro.License.FrameViews.Helpers;
using Melnotro.License.FrameViews.Properties;
using DXP;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace Melnotro.License.FrameViews.ViewModels.Licensing.Parts
{
    internal class LicenseViewModel : LicenseBaseViewModel
    {
        /// <summary>
        /// Each command is created lazily on first read and cached, so bindings always get the same
        /// instance.
        /// </summary>
        private ICommand requestAdditionalSeatsCommand;
        private ICommand addSeatCommand;
        private ICommand requestRenewCommand;
        private ICommand downloadLicenseCommand;
        private ICommand renewCommand;
        private ICommand buyLicenseCommand;
        private ICommand userActionCommand;
        private ICommand showContactUsCommand;
        private bool isAdditionalSeatsRequesting;
        private bool isRenewRequesting;

        public LicenseViewModel(
            [NotNull] Models.Licenses.License license,
            [NotNull] IRepository repository,
            [NotNull] IMessenger messenger, 
            [NotNull] IMelnotroAccountViewModel accountViewModel)
            : base(license, repository, messenger, accountViewModel)
        {
        }

        protected override bool CanRoamLicense()
        {
            return Repository.CanRoamLicense(License);
        }

        /// <summary>
        /// Requesting seats and adding a seat are both gated by CanAddSeat; renew and request-renew
        /// are both gated by CanRenew.
        /// </summary>
        public ICommand RequestAdditionalSeatsCommand => requestAdditionalSeatsCommand ??
                                                         (requestAdditionalSeatsCommand =
                                                             new SimpleCommand(RequestAdditionalSeats, () => CanAddSeat));

        public ICommand AddSeatCommand =>
            addSeatCommand ?? (addSeatCommand = new SimpleCommand(AddSeat, () => CanAddSeat));

        public ICommand RequestRenewCommand =>
            requestRenewCommand ?? (requestRenewCommand = new SimpleCommand(RequestRenew, () => CanRenew));

        public ICommand RenewCommand => renewCommand ?? (renewCommand = new SimpleCommand(Renew, () => CanRenew));

        public ICommand DownloadLicenseCommand =>
            downloadLicenseCommand ?? (downloadLicenseCommand = new SimpleCommand(DownloadLicense));

        public ICommand BuyLicenseCommand => buyLicenseCommand ?? (buyLicenseCommand = new SimpleCommand(BuyLicense));

        public ICommand UserActionCommand => userActionCommand ?? (userActionCommand = new SimpleCommand(UserAction));

        public ICommand ShowContactUsCommand =>
            showContactUsCommand ?? (showContactUsCommand = new SimpleCommand(ShowContactUs));

        /// <summary>
        /// Read from the static tracker rather than a field, so the flag is shared by every view
        /// model of the same serial number and survives re-creating this one.
        /// </summary>
        public bool IsAdditionalSeatsRequested => SentRequestsTracker.IsAdditionalSeatsRequested(SerialNumber);

        private bool ADAsApp
        {
            get
            {
                // Queried on each read, so ActionButtonCaption, ActionButtonCommand and
                // ActionButtonTooltip all follow the same current answer.
                return GlobalVars.Client.ProductInfo().SupportsUIFeature("ADAsApp", false);
            }
        }

        public string ActionButtonCaption
        {
            get
            {
                string resString = ADAsApp ? Resources.LicensesView_Licenses_ContactUsTitle : Resources.LicensesView_Licenses_BuyLicense;
                return resString;
            }

        }

        public ICommand ActionButtonCommand {
            get
            {
                return ADAsApp ? ShowContactUsCommand : BuyLicenseCommand;
            }
        }

        public string ActionButtonTooltip
        {
            get
            {
                string resString = ADAsApp ? Resources.LicensesView_Licenses_ContactUs : Resources.LicensesView_Licenses_BuyLicenseTooltip;
                return resString;
            }
        }

        private void OnAdditionalSeatsRequested()
        {
            SentRequestsTracker.OnAdditionalSeatsRequested(SerialNumber);
            // The value lives in the tracker, so the binding must be told about the change by
            // hand.
            OnPropertyChanged(nameof(IsAdditionalSeatsRequested));
        }

        public bool IsAdditionalSeatsRequesting
        {
            get { return isAdditionalSeatsRequesting; }
            set { Set(ref isAdditionalSeatsRequesting, value); }
        }

        public bool IsRenewRequesting
        {
            get { return isRenewRequesting; }
            set { Set(ref isRenewRequesting, value); }
        }

        private void OnRenewRequested()
        {
            SentRequestsTracker.OnRenewRequested(SerialNumber);
            OnPropertyChanged(nameof(IsRenewRequested));
        }

        public bool CanDownloadLicense => Repository.CanDownloadLicense(License);

        public bool IsCanRoamLicense => CanRoamLicense();

        /// <summary>
        /// Once a renew request is recorded for this serial number, the user-action prompt is
        /// suppressed even if the base class still asks for it.
        /// </summary>
        public override bool IsUserActionRequires => base.IsUserActionRequires && !IsRenewRequested;

        private void DownloadLicense()
        {
            Repository.DownloadLicense(License);
        }

        /// <summary>
        /// Command entry point for a license (not subscription) renewal request; DoRequestRenew
        /// handles RequestLicenseException itself.
        /// </summary>
        private async void RequestRenew()
        {
            await DoRequestRenew(false);
        }

        /// <summary>
        /// true sends RequestSubRenew and false sends RequestLicRenew. Returns true only when the
        /// repository reports success; a reported failure or a handled RequestLicenseException
        /// gives false.
        /// </summary>
        private async Task<bool> DoRequestRenew(bool subscription)
        {
            IsRenewRequesting = true;
            try
            {
                bool success = subscription ? await Repository.RequestSubRenew(License) : await Repository.RequestLicRenew(License);
                if (success)
                {
                    OnRenewRequested();
                    MessageBox.ShowInfo(Resources.LicensesView_Licenses_RequestRenew_Description, Resources.LicensesView_Licenses_Request_RequestSent);
                }
                return success;
            }
            catch (RequestLicenseException exception)
            {
                // ShowContactAdmin selects a three-part message with a callback that calls
                // Repository.ContactWithAdmins; otherwise the exception's own message and header
                // are shown.
                if (exception.ShowContactAdmin)
                {
                    MessageBox.Show(Resources.LicensesView_Licenses_Request_FailedText0,
                        Resources.LicensesView_Licenses_Request_FailedText1,
                        Resources.LicensesView_Licenses_Request_FailedText2,
                        () => Repository.ContactWithAdmins(),
                        exception.Header, MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    MessageBox.ShowError(exception.Message, exception.Header);
                }
                return false;
            }
            finally
            {
                // Runs on success and failure alike, so the busy state always clears.
                // IsUserActionRequires is renotified because a successful request changes
                // IsRenewRequested, which it depends on.
                IsRenewRequesting = false;
                OnPropertyChanged(nameof(IsUserActionRequires));
            }
        }

        /// <summary>
        /// Follows the same steps as DoRequestRenew but returns nothing and does not renotify
        /// IsUserActionRequires.
        /// </summary>
        private async void RequestAdditionalSeats()
        {
            IsAdditionalSeatsRequesting = true;
            try
            {
                bool success = await Repository.RequestAdditionalSeats(License);
                if (success)
                {
                    OnAdditionalSeatsRequested();
                    MessageBox.ShowInfo(Resources.LicensesView_Licenses_Seats_RequestSeats_Description, Resources.LicensesView_Licenses_Request_RequestSent);
                }
            }
            catch (RequestLicenseException exception)
            {
                if (exception.ShowContactAdmin)
                {
                    MessageBox.Show(Resources.LicensesView_Licenses_Request_FailedText0,
                        Resources.LicensesView_Licenses_Request_FailedText1,
                        Resources.LicensesView_Licenses_Request_FailedText2,
                        () => Repository.ContactWithAdmins(),
                        exception.Header, MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    MessageBox.ShowError(exception.Message, exception.Header);
                }
            }
            finally
            {
                IsAdditionalSeatsRequesting = false;
            }
        }

        private void AddSeat()
        {
            Repository.AddSeat(License);
        }

        private void Renew()
        {
            Repository.Renew(License);
        }

        private void BuyLicense()
        {
            Repository.BuyLicense();
        }

        /// <summary>
        /// Checked in priority order: contact-us if visible, then trade-in for admins, otherwise a
        /// subscription renewal request; the success result is ignored here.
        /// </summary>
        private async void UserAction()
        {
            if (IsContactUsVisible)
            {
                ShowContactUs();
            }
            else if (IsAdmin)
            {
                Repository.TradeIn(License);
            }
            else
            {
                await DoRequestRenew(true);
            }
        }

        private void ShowContactUs()
        {
            // A missing or empty "License_ContactUs" URL makes the action do nothing.
            GlobalVars.Client.ProductInfo().TryGetValue("URLs", "License_ContactUs", out string helpURL);
            if (string.IsNullOrEmpty(helpURL))
            {
                return;
            }
            Utils.DXPNavigateTo(helpURL);
        }
    }
}
