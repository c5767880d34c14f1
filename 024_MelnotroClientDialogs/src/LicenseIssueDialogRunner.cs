/*
 * COM-visible entry point that shows the license-issue dialog modally and turns its outcome into a
 * numeric code.
 */
using System.Runtime.InteropServices;
using Melnotro.Client.Dialogs.LicenseIssueDialog.ViewModels;
using Melnotro.Client.Dialogs.LicenseIssueDialog.Views;
using RT_ClientServerInterface;

namespace Melnotro.Client.Dialogs
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class LicenseIssueDialogRunner : ICustomDialog
    {
        private const int OK           = 1;
        private const int Cancel       = 2;


        public int Invoke(ref string argParams)
        {
            bool? dialogResult = ShowDialog();

            // Only a true result yields OK (1). Both false and null yield Cancel (2).
            return dialogResult == true
                ? OK
                : Cancel;
        }


        private static bool? ShowDialog()
        {
            // A fresh view model and window are built on each call, so no state carries over
            // between invocations.
            LicenseIssueDialogView             dialog    = new(new LicenseIssueDialogViewModel());
            bool? dialogResult = dialog.ShowDialog();
            return dialogResult;
        }
    }
}
