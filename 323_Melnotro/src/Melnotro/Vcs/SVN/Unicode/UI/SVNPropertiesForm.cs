using System.Windows.Forms;

namespace Melnotro.Vcs.SVN.Unicode
{
    /// <summary>
    /// The SVN properties of a file (not in the first commit; written from its caller): where it
    /// lies in the repository, its revision and its status lines.
    /// </summary>
    internal class SVNPropertiesForm : SVNFormLayout
    {
        private SVNPropertiesForm(string fileName, string[] lines) : base("SVN Properties - " + System.IO.Path.GetFileName(fileName))
        {
            AddRow("Properties", new TextBox { Multiline = true, ReadOnly = true, Height = 160, ScrollBars = ScrollBars.Vertical, Lines = lines });
            AddButtons();
        }

        public static void Run(SVNConnectionString connection, string fileName)
        {
            var proxy = connection.SharpSVNProxy;
            var lines = new System.Collections.Generic.List<string>();
            if (proxy.GetInfo(fileName, out var uri, out var root, out var guid, out var revision, out var reply))
            {
                lines.Add("URL: " + uri);
                lines.Add("Repository root: " + root);
                lines.Add("Repository UUID: " + guid);
                lines.Add("Revision: " + revision);
            }
            else
            {
                lines.Add(reply);
            }
            lines.AddRange(proxy.GetStatusString(fileName, connection.UserName, connection.Password) ?? new string[0]);
            using (var form = new SVNPropertiesForm(fileName, lines.ToArray()))
                form.ShowDialog();
        }
    }
}
