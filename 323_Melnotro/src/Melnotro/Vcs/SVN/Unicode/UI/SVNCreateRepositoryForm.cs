using System.Windows.Forms;

namespace Melnotro.Vcs.SVN.Unicode
{
    /// <summary>
    /// The dialog of a new file repository (not in the first commit; written from its caller): its
    /// folder and whether it is kept as a Berkeley DB rather than in files (FSFS).
    /// </summary>
    internal class SVNCreateRepositoryForm : SVNFormLayout
    {
        private readonly TextBox folder;
        private readonly CheckBox typeIsBDB;

        public SVNCreateRepositoryForm() : base("Create SVN Repository")
        {
            folder = AddRow("Repository folder", new TextBox());
            typeIsBDB = AddRow("Storage", new CheckBox { Text = "Berkeley DB (instead of FSFS)" });
            AddButtons();
        }

        public void SetStateControls(CreateRepositorySettings settings)
        {
            folder.Text = settings.Folder;
            typeIsBDB.Checked = settings.TypeIsBDB;
        }

        public void GetStateControls(CreateRepositorySettings settings)
        {
            settings.Folder = folder.Text;
            settings.TypeIsBDB = typeIsBDB.Checked;
        }
    }
}
