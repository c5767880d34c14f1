using System.Windows.Forms;
using DXP;

namespace Melnotro.Vcs.SVN.Unicode
{
    /// <summary>
    /// The dialog that picks a folder (module) of a repository (not in the first commit; written
    /// from its callers): the folders the repository lists at its address.
    /// </summary>
    internal class SVNModuleSelectForm : SVNFormLayout
    {
        private readonly ListBox modules;

        private SVNModuleSelectForm(IVcsFileNames folders) : base("Select Repository Folder")
        {
            modules = AddRow("Folders", new ListBox { Height = 160 });
            for (int i = 0; i < (folders?.GetCount() ?? 0); i++)
                modules.Items.Add(folders.GetItems(i));
            AddButtons();
        }

        /// <summary>False when the repository lists nothing (its error shown) or the user cancels.</summary>
        public static bool Run(SVNConnectionString connection, ref string module)
        {
            var folders = connection.SharpSVNProxy.GetList(connection.ExportTo_URL(""), false, connection.UserName, connection.Password, out var reply);
            if (folders == null)
            {
                Melnotro.Controls.Wpf.MessageBox.ShowError(reply, Properties.Resources.SVNErrorCaption);
                return false;
            }
            using (var form = new SVNModuleSelectForm(folders))
            {
                if (form.ShowDialog() != DialogResult.OK || form.modules.SelectedItem == null)
                    return false;
                module = (string)form.modules.SelectedItem;
                return true;
            }
        }
    }
}
