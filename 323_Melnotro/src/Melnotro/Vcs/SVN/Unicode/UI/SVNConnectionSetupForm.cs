/*
 * Shows a modal form built row by row from a connection's fields and copies the edited values back
 * only when the user confirms with OK. The constructor is private, so Run is the single entry
 * point: it creates, shows and disposes the form and reports whether anything was written.
 */
using System.Windows.Forms;

namespace Melnotro.Vcs.SVN.Unicode
{
    /// <summary>
    /// The dialog of a repository's address (not in the first commit; written from its caller): the
    /// access method, the server and port or the repository's folder, the sub-folder (unless hidden)
    /// and the credentials, written back to the connection on OK.
    /// </summary>
    internal class SVNConnectionSetupForm : SVNFormLayout
    {
        private readonly ComboBox method;
        private readonly TextBox server, port, location, subFolder, userName, password;

        private SVNConnectionSetupForm(SVNConnectionString connection, bool hideSubFolder) : base("SVN Repository")
        {
            method = AddRow("Method", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            method.Items.AddRange(new object[] { SVNConsts.SVNMethodFile, SVNConsts.SVNMethodHttp, "https", SVNConsts.SVNMethodSVN });
            // An empty method preselects the file method.
            method.SelectedItem = string.IsNullOrEmpty(connection.Method) ? SVNConsts.SVNMethodFile : connection.Method;
            server = AddRow("Server", new TextBox { Text = connection.NetworkRepositoryServer });
            port = AddRow("Port", new TextBox { Text = connection.NetworkRepositoryPort });
            location = AddRow("Repository folder", new TextBox { Text = connection.FileRepositoryLocation });
            subFolder = AddRow("Sub-folder", new TextBox { Text = connection.SubDirectoryInRepository });
            // A hidden sub-folder row is only disabled and still shows the stored value.
            subFolder.Enabled = !hideSubFolder;
            userName = AddRow("User name", new TextBox { Text = connection.UserName });
            password = AddRow("Password", new TextBox { Text = connection.Password, UseSystemPasswordChar = true });
            AddButtons();
        }

        public static bool Run(SVNConnectionString connection, bool hideSubFolder)
        {
            // The controls are read after ShowDialog returns but before the using block disposes
            // the form.
            using (var form = new SVNConnectionSetupForm(connection, hideSubFolder))
            {
                // Any result other than OK leaves the connection untouched.
                if (form.ShowDialog() != DialogResult.OK)
                    return false;
                connection.Method = (string)form.method.SelectedItem;
                connection.NetworkRepositoryServer = form.server.Text;
                connection.NetworkRepositoryPort = form.port.Text;
                connection.FileRepositoryLocation = form.location.Text;
                // With the sub-folder disabled, its stored value is kept rather than rewritten.
                if (!hideSubFolder)
                    connection.SubDirectoryInRepository = form.subFolder.Text;
                connection.UserName = form.userName.Text;
                // The password goes back as the plain text from the box.
                connection.Password = form.password.Text;
                return true;
            }
        }
    }
}
