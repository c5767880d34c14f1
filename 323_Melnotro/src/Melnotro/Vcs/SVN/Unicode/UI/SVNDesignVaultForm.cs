/*
 * Edits an SVN design repository's name, address and credentials in a modal form. The form is
 * shown again until the name is valid or the user cancels, and only a valid OK writes the values
 * back.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Melnotro.Vcs.SVN.Unicode
{
    /// <summary>
    /// The properties of an SVN design repository (not in the first commit; written from its
    /// caller): its name, unique among the names given, its address and credentials.
    /// </summary>
    internal class SVNDesignVaultForm : SVNFormLayout
    {
        private readonly TextBox name, address, userName, password;

        private SVNDesignVaultForm(SVNDesignVault vault, bool createNew) : base(createNew ? "New SVN Design Repository" : "SVN Design Repository")
        {
            name = AddRow("Name", new TextBox { Text = vault.Name });
            address = AddRow("Repository address", new TextBox { Text = vault.GetRepositoryAddress() });
            userName = AddRow("User name", new TextBox { Text = vault.UserName });
            password = AddRow("Password", new TextBox { Text = vault.Password, UseSystemPasswordChar = true });
            AddButtons();
        }

        public static bool Run(SVNDesignVault vault, IVcsFileNames existingNames, bool createNew)
        {
            using (var form = new SVNDesignVaultForm(vault, createNew))
            {
                // The same form is shown again after a rejected name, so the user's entries
                // survive each retry.
                while (form.ShowDialog() == DialogResult.OK)
                {
                    // Names compare case-insensitively, and when editing, a match on the vault's
                    // own current name is not a clash. Trace: when editing Main with existing
                    // names Main and Lib, main is accepted and lib is rejected. When creating,
                    // both are rejected.
                    var taken = Enumerable.Range(0, existingNames?.GetCount() ?? 0).Select(existingNames.GetItems)
                        .Any(n => string.Equals(n, form.name.Text, StringComparison.OrdinalIgnoreCase) &&
                                  (createNew || !string.Equals(n, vault.Name, StringComparison.OrdinalIgnoreCase)));
                    if (string.IsNullOrWhiteSpace(form.name.Text) || taken)
                    {
                        Melnotro.Controls.Wpf.MessageBox.ShowError("Enter a name that no other design repository has.", Properties.Resources.SVNErrorCaption);
                        continue;
                    }
                    vault.Name = form.name.Text;
                    vault.SetRepositoryAddress(form.address.Text);
                    vault.UserName = form.userName.Text;
                    vault.Password = form.password.Text;
                    return true;
                }
                // Cancelling at any try returns false with the vault unchanged.
                return false;
            }
        }
    }
}
