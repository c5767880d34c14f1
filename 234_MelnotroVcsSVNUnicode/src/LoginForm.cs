/*
 * Login builds a private dialog, fills in the user name and password, shows it modally and copies
 * what the user entered back into the SVN event arguments. The arguments are changed only when the
 * dialog ends with OK.
 */
using System.Windows.Forms;
using SharpSvn.Security;

namespace Melnotro.Vcs.SVN.Unicode
{
    /// <summary>
    /// Answers the SVN client's request for a user name and password (the client asks when the ones
    /// it was given, if any, are refused): the user types them for the repository, starting from the
    /// ones given; Cancel stops the request.
    /// </summary>
    internal class LoginForm : Form
    {
        private readonly TextBox userNameBox = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox passwordBox = new TextBox { Dock = DockStyle.Top, UseSystemPasswordChar = true };
        private readonly CheckBox saveBox = new CheckBox { Dock = DockStyle.Top, Text = "Save" };

        /// <summary>
        /// The constructor is private, so the dialog is only reached through Login.
        /// </summary>
        private LoginForm(string repositoryUrl, string userName)
        {
            Text = "Login to " + repositoryUrl;
            Width = 360;
            Height = 200;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            userNameBox.Text = userName;
            // Docked controls are laid out starting from the last one added. This order therefore
            // puts the user name label topmost, then its box, the password label and box, and the
            // save box, with OK at the very bottom below Cancel.
            Controls.Add(saveBox);
            Controls.Add(passwordBox);
            Controls.Add(new Label { Text = "Password", Dock = DockStyle.Top });
            Controls.Add(userNameBox);
            Controls.Add(new Label { Text = "User name", Dock = DockStyle.Top });
            Controls.Add(cancel);
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public static void Login(SvnUserNamePasswordEventArgs args, string userName, string password, string repositoryUrl)
        {
            // The given repository URL wins over the realm URI for the title. The client's own
            // initial user name wins over the one passed in.
            using (var form = new LoginForm(repositoryUrl ?? args.RealmUri?.ToString(), args.InitialUserName ?? userName))
            {
                form.passwordBox.Text = password;
                // Any close other than OK, including the window's close button, breaks the
                // request.
                if (form.ShowDialog() != DialogResult.OK)
                {
                    args.Break = true;
                    return;
                }

                args.UserName = form.userNameBox.Text;
                args.Password = form.passwordBox.Text;
                args.Save = form.saveBox.Checked;
            }
        }
    }
}
