using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// A revision a release command releases: its data, its child revisions, the release note and
    /// the files released with it.
    /// </summary>
    public class VaultScriptReleaseItem
    {
        public VaultServiceProxy.ALU_ItemRevision Revision { get; set; }

        public List<string> ChildRevisionGuids { get; set; }

        public string ReleaseNote { get; set; }

        public List<VirtualFile> Files { get; set; }
    }
}
