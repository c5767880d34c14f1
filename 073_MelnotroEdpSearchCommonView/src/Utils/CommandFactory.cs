using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.View.PartRequest.Implementation;

namespace Melnotro.Edp.Search.Common.View.Utils
{
    /// <summary>
    /// Makes the part request commands: a named command a view assigns later, and one command per
    /// action of a host action tree.
    /// </summary>
    public static class CommandFactory
    {
        /// <summary>A command with no action yet; it is not allowed until one is assigned.</summary>
        public static PartRequestCommand NotAssingedCommand(string title, string commandGroup, string systemName, object toolTip) =>
            new PartRequestCommand(title, commandGroup, systemName, toolTip);

        /// <summary>
        /// A command per visible action of the host's action tree, titled by the action (or by the
        /// given title when the action has no caption), allowed when the action is enabled.
        /// </summary>
        public static IEnumerable<PartRequestCommand> DxpEnumRcsTreeCommands(string title, string commandGroup, string systemName, string treeName, IDxpHelperCommon dxpHelper)
        {
            return (dxpHelper?.EnumCommandsByTreeName(treeName) ?? Enumerable.Empty<IDxpCommand>())
                .Where(action => action.IsVisible)
                .Select(action =>
                {
                    var command = new PartRequestCommand(string.IsNullOrEmpty(action.Caption) ? title : action.Caption, commandGroup, systemName, null);
                    command.AssignCommand(new SimpleCommand(action.Action), action.IsEnabled);
                    return command;
                })
                .ToList();
        }
    }
}
