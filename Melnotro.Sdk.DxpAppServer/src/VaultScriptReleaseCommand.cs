using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// A command releasing revisions (with their links and files).
    /// </summary>
    public class VaultScriptReleaseCommand
    {
        public List<VaultScriptReleaseItem> Items { get; set; } = new List<VaultScriptReleaseItem>();

        /// <summary>Adds the revision, its links and the files under the folder (paths relative to it).</summary>
        public VaultScriptReleaseCommand AddReleaseItem(VaultItemRevision revision, VaultItemRevisionLinkList links, string folder, string releaseNote)
        {
            Items.Add(new VaultScriptReleaseItem
            {
                Revision = revision.ToAlu(),
                ChildRevisionGuids = links.Select(l => l.ChildItemRevisionGUID).ToList(),
                ReleaseNote = releaseNote,
                Files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
                    .Select(f => new VirtualFile { FileName = f.Substring(folder.Length).TrimStart('/', '\\').Replace('\\', '/'), Data = File.ReadAllBytes(f) })
                    .ToList(),
            });
            return this;
        }
    }
}
