/*
 * Dialog that asks the repository for a trial license and reports the outcome, or sends the user
 * to purchase or information pages. The window result mirrors whether the request succeeded. The
 * success message changes when product info marks workspace licensing as enabled.
 */
using System;
using System.Windows;
using DXP;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.UI.Properties;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace PDNAnalyzer.UI.View
{
    public partial class RequestLicenseWindow : Melnotro.Controls.Wpf.Window
    {
        private readonly IPDNARepository repository;

        public RequestLicenseWindow(IPDNARepository repository)
        {
            this.repository = repository;
            InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        /// <summary>
        /// Chains to the first constructor, then replaces its CenterScreen placement with centering
        /// over the given owner.
        /// </summary>
        public RequestLicenseWindow(IPDNARepository repository, Window ownerWindow) : this(repository)
        {
            Owner = ownerWindow;
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        private void RequestButton_OnClick(object sender, RoutedEventArgs e)
        {
            // On a window shown with ShowDialog, setting DialogResult closes it. The message box
            // below still runs afterwards.
            DialogResult = repository.RequestTrialLicense(out string responseContent);
            string workspaceLicensingValue = null;
            if (DialogResult == true)
            {
                // A null product info or a missing key both fall back to "False". Only a
                // case-insensitive "True", such as "TRUE", selects the workspace message.
                if (IClientHelper.ProductInfo(GlobalVars.Client)?.TryGetValue("UI", "WorkspaceLicensing", out workspaceLicensingValue) != true)
                {
                    workspaceLicensingValue = "False";
                }
                string message = string.Equals(workspaceLicensingValue, "True", StringComparison.OrdinalIgnoreCase) ? Resource.PDNAnalyzer_GotTrialLicense_Workspace : Resource.PDNAnalyzer_GotTrialLicense;
                MessageBox.ShowInfo(message, Resource.PDNAnalyzer_InfoDialogTitle);
            }
            else
            {
                // The response text from the request is appended after a blank line so the user
                // sees why it failed.
                MessageBox.ShowError(Resource.PDNAnalyzer_ErrorRetrievingTrialLicense + "\n\n" + responseContent, Resource.PDNAnalyzer_ErrorDialogTitle);
            }
        }

        private void BuyLicenseButton_OnClick(object sender, RoutedEventArgs e)
        {
            StringHelper.OpenUrl(Resource.PDNAnalyzer_BuyLicenseURL);
        }

        private void LearnMore_OnClick(object sender, RoutedEventArgs e)
        {
            StringHelper.OpenUrl(Resource.PDNAnalyzer_LearnMoreURL);
        }

        private void CancelButton_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
