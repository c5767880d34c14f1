/*
 * Shows a standard open-file dialog filtered to every known project extension, accepting only
 * existing files. The result says whether the user confirmed, and the out path is empty on cancel.
 */
using System.Linq;
using System.Windows.Forms;
using Melnotro.ProjectDialogs.Interfaces;

namespace Melnotro.ProjectDialogs.WinFS
{
    /// <summary>Lets the user pick a project file of any known kind.</summary>
    internal class BrowseProvider : IBrowseProvider
    {
        public bool Run(out string projectPath)
        {
            // Each extension becomes a wildcard and the wildcards are joined by semicolons: ".a"
            // and ".b" give "*.a;*.b", used as both label and pattern.
            var patterns = string.Join(";", LocalProjectInfoProvider.Extensions.Values.Select(e => "*" + e));
            using (var dialog = new OpenFileDialog { Filter = $"Projects ({patterns})|{patterns}", CheckFileExists = true })
            {
                var ok = dialog.ShowDialog() == DialogResult.OK;
                projectPath = ok ? dialog.FileName : string.Empty;
                return ok;
            }
        }
    }
}
