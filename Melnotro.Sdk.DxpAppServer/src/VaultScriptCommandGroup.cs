/*
 * Holds one named group of release commands. CreateCommandReleaseItemRevision appends an empty
 * command to Commands and returns it, so items the caller adds afterwards are already part of the
 * group.
 */
using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// A named group of a vault script's commands.
    /// </summary>
    public class VaultScriptCommandGroup
    {
        public string Name { get; set; }

        public List<VaultScriptReleaseCommand> Commands { get; set; } = new List<VaultScriptReleaseCommand>();

        public VaultScriptReleaseCommand CreateCommandReleaseItemRevision()
        {
            var command = new VaultScriptReleaseCommand();
            Commands.Add(command);
            return command;
        }
    }
}
