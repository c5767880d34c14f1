using System;
using System.Collections.Generic;
using System.IO;
using Melnotro.Client.Dialogs.LicenseIssueDialog.ViewModels;
using Xunit;

namespace Melnotro.Tests.ClientDialogs
{
    /// <summary>
    /// Part 024 on the host stand-in's client: the licence issue dialog grants nothing; its account
    /// page link tells the client to open the account page, then asks the client's navigator
    /// (Client:Navigate) for DXP://MyAccount, which the host stand-in does not have.
    /// </summary>
    public class LicenseIssueDialogTests
    {
        [Fact]
        public void Account_page_link_broadcasts_then_navigates_to_my_account()
        {
            var output = new StringWriter();
            DXP.GlobalVars.Client = new Host.HostClient(output, null, new Dictionary<string, string>());
            try
            {
                new LicenseIssueDialogViewModel().OpenLMPageCommand.Execute(null);

                Assert.Equal(new[]
                {
                    $"Host: notification {(int)DXP.NotificationType.OpenMyAccount}",
                    "Host: Client:Navigate: unknown module Client",
                }, output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            }
            finally
            {
                DXP.GlobalVars.Client = null;
            }
        }
    }
}
