using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// A batch of vault commands the vault runs in one call (ExecuteScript), in groups, within a
    /// time-out (ms). A release command releases revisions with their child links and the files of
    /// a folder.
    /// </summary>
    public class VaultScript
    {
        public int TimeOut { get; set; }

        public List<VaultScriptCommandGroup> CommandGroups { get; set; } = new List<VaultScriptCommandGroup>();

        public VaultScriptCommandGroup AddCommandGroup(string name)
        {
            var group = new VaultScriptCommandGroup { Name = name };
            CommandGroups.Add(group);
            return group;
        }
    }
}
