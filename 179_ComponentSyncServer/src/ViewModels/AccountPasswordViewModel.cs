/*
 * Pairs a SecureString password with the Windows account name the current process runs under.
 */
using Melnotro.Controls.Wpf;
using System.Security;
using System.Security.Principal;

namespace ComponentSync.Server.ViewModels
{
    public class AccountPasswordViewModel : NotifyPropertyChangedBase
    {
        public string UserName => WindowsIdentity.GetCurrent().Name;

        public SecureString Password { get; set; }
    }
}
