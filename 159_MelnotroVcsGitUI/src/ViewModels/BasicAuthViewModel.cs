/*
 * Holds the user name and password entered for basic authentication and raises a change
 * notification on each set. Both start non-null, as an empty name and an empty SecureString,
 * before any input.
 */
using System.Security;
using Melnotro.Controls.Wpf;
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;

namespace Melnotro.Vcs.Git.UI.ViewModels
{
    /// <summary>
    /// User name and password of a remote reached with basic authentication.
    /// </summary>
    public class BasicAuthViewModel : NotifyPropertyChangedBase, IBasicAuthViewModel
    {
        private string userName = string.Empty;
        private SecureString password = new SecureString();

        public string UserName
        {
            get => userName;
            set => Set(ref userName, value);
        }

        public SecureString Password
        {
            get => password;
            set => Set(ref password, value);
        }
    }
}
