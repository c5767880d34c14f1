/*
 * Lets the view model close its hosting window without knowing the view type.
 */
namespace Melnotro.Client.Dialogs.LicenseIssueDialog
{
    internal interface ICloseDialog
    {
        void Close();
    }
}
