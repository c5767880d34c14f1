using Melnotro.Controls.Wpf;
using Melnotro.Vcs.Git.Contracts.Interfaces.Views;

namespace Melnotro.Vcs.Git.UI.Views
{
    /// <summary>
    /// Asks for the credentials of a remote; the Bootstrapper registers it as IUserCredentialView.
    /// </summary>
    public partial class UserCredentialView : Window, IUserCredentialView
    {
        public UserCredentialView()
        {
            InitializeComponent();
        }
    }
}
