/*
 * Supplies the part-request menu commands. PartRequestCommand holds one entry's title, group,
 * system name and tooltip, and receives its ICommand and allowed flag later.
 * PartActionsCommandProvider builds the entries lazily and caches them in a dictionary grouped by
 * system name. It rebuilds that cache after ResetCache, or whenever the workspace connection state
 * differs from the state it was built for. Callers look entries up by name and attach commands
 * through AssignCommand.
 */
using System;
using System.Collections.Generic;
using Melnotro.Edp.Search.Common.Interfaces.PartRequest;
using Melnotro.Edp.Search.Common.View.Utils;
using System.Windows;
using System.Windows.Input;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.View.Properties;
using System.Linq;


namespace Melnotro.Edp.Search.Common.View.PartRequest.Implementation
{
    public class PartRequestCommand : IPartRequestCommand
    {
        /// <summary>
        /// Without a command, Command stays null and Allowed stays false until AssignCommand
        /// supplies them.
        /// </summary>
        public PartRequestCommand(string title, string commandGroup, string systemName,
           object toolTip)
        {
            Title = title;
            CommandGroup = commandGroup;
            SystemName = systemName;
            ToolTip = toolTip;
        }

        public PartRequestCommand(string title, string commandGroup, string systemName,
           ICommand command, object toolTip)
        {
            Title = title;
            CommandGroup = commandGroup;
            SystemName = systemName;
            Command = command;
            ToolTip = toolTip;
        }

        #region Implementation of IPartRequestCommand

        public string Title { get; }

        public string CommandGroup { get; }

        public ICommand Command { get; private set; }

        public string SystemName { get; }

        public bool Allowed { get; private set; }

        public object ToolTip { get; private set; }

        public void AssignCommand(ICommand command, bool allowed)
        {
            Command = command;
            Allowed = allowed;
        }

        #endregion
    }

    public class PartActionsCommandProvider : IPartRequestCommandsProvider
    {
        private readonly IDxpHelperCommon dxpHelperCommon;
        private readonly string treeName;

        /// <summary>
        /// Keyed by SystemName. The four fixed keys each get one entry built here, and
        /// SendPartRequestCommand gets whatever the tree enumeration returns. The value is null
        /// until first built and again after ResetCache.
        /// </summary>
        private Dictionary<string, List<PartRequestCommand>> commandsGroups;
        private bool commandsWereCreatedForOnline;
        public const string PartRequestGroup = "PartRequest";
        public const string PlaceGroup = "Place";
        public const string OpenGroup = "Open";
        public const string CartGroup = "Cart";

        /// <summary>
        /// These properties read the cache without building it, so a building call must have run
        /// since the last ResetCache. Single also needs the group to hold exactly one entry.
        /// </summary>
        public IPartRequestCommand PlaceCommand => commandsGroups["PlaceCommand"].Single();

        public IPartRequestCommand OpenDatasheetCommand => commandsGroups["OpenDatasheetCommand"].Single();
        public IPartRequestCommand OpenInContentVaultCommand => commandsGroups["OpenInContentVaultCommand"].Single();

        public IPartRequestCommand DownloadCommand => commandsGroups["DownloadCommand"].Single();

        public IPartRequestCommand AcquireCommand
        {
            get { return commandsGroups["AcquireCommand"].Single(); }
        }
        public IEnumerable<IPartRequestCommand> SendPartRequestCommand => commandsGroups["SendPartRequestCommand"];

        /// <summary>
        /// Runs as an iterator, so the cache is built or refreshed only when enumeration starts.
        /// Results follow the dictionary's key order, not the order of commandNames, and unknown
        /// names are skipped.
        /// </summary>
        public IEnumerable<IPartRequestCommand> GetCommandsByName(params string[] commandNames)
        {
            CreateCommandsGroupsIfNeeded();
            foreach (string key in commandsGroups.Keys)
            {
                if (commandNames.Contains(key))
                    foreach (PartRequestCommand partRequestCommand in commandsGroups[key])
                        yield return partRequestCommand;
            }
        }

        public void ResetCache()
        {
            commandsGroups = null;
        }

        public void AssignCommand(string commandName, ICommand command, bool allowed)
        {
            // Only the first entry of the named group receives the command; an unknown name throws
            // ArgumentException.
            GetCommandByName(commandName).AssignCommand(command, allowed);
        }

        private PartRequestCommand GetCommandByName(string commandName)
        {
            CreateCommandsGroupsIfNeeded();
            if (!commandsGroups.ContainsKey(commandName))
                throw new ArgumentException("Unknown command");
            return commandsGroups[commandName].First();
        }

        private IReadOnlyCollection<PartRequestCommand> CommandsMenu(bool createForOnline)
        {
            // The plain add-to-cart title is used when building offline or when ServerStateHelper
            // reports a workspace connection; otherwise the EvsCart title is used.
            var acquireCommandTitle = ServerStateHelper.IsConnectionToWorkspace() || !createForOnline ? Resources.PartRequest_AddToCart_Title : Resources.PartRequest_AddToEvsCart_Title;
            List<PartRequestCommand> returned;
            // The offline and online lists hold the same four entries and differ only in whether
            // Download or the cart command comes first.
            if (!createForOnline)
            {
                returned = new List<PartRequestCommand>
                {
                    CommandFactory.NotAssingedCommand(Resources.PartRequest_Download_Title, OpenGroup, "DownloadCommand", null),
                    CommandFactory.NotAssingedCommand(acquireCommandTitle, CartGroup, "AcquireCommand", GetAcquireTooltip()),
                    CommandFactory.NotAssingedCommand(Resources.PartRequest_PlaceCommand_Title, PlaceGroup, "PlaceCommand", null),
                    CommandFactory.NotAssingedCommand(Resources.PartRequest_OpenDatasheetCommand_Title, OpenGroup, "OpenDatasheetCommand", null),
                };
            }
            else
            {
                returned = new List<PartRequestCommand>
                {
                    CommandFactory.NotAssingedCommand(acquireCommandTitle, CartGroup, "AcquireCommand", GetAcquireTooltip()),
                    CommandFactory.NotAssingedCommand(Resources.PartRequest_Download_Title, OpenGroup, "DownloadCommand", null),
                    CommandFactory.NotAssingedCommand(Resources.PartRequest_PlaceCommand_Title, PlaceGroup, "PlaceCommand", null),
                    CommandFactory.NotAssingedCommand(Resources.PartRequest_OpenDatasheetCommand_Title, OpenGroup, "OpenDatasheetCommand", null),
                };
            }
            returned.AddRange(CommandFactory.DxpEnumRcsTreeCommands(Resources.PartRequest_RequestNexusCommand_Title, PartRequestGroup,
               "SendPartRequestCommand", treeName, dxpHelperCommon));
            commandsWereCreatedForOnline = createForOnline;
            return returned;
        }
        private object GetAcquireTooltip()
        {
            // Returns null when no WPF application is running or the resource key isn't found.
            return Application.Current?.TryFindResource("TooltipForAcquire");
        }

        private void CreateCommandsGroupsIfNeeded()
        {
            bool isWorkspaceConnected = IsWorkspaceConnected();
            // For example, a cache built while connected is rebuilt as the offline list by the
            // first call after disconnecting, because false no longer matches the recorded true.
            if (commandsGroups == null || isWorkspaceConnected != commandsWereCreatedForOnline)
                commandsGroups = CommandsMenu(isWorkspaceConnected).GroupBy(command => command.SystemName)
                   .ToDictionary(key => key.Key, val => val.ToList());
        }

        public PartActionsCommandProvider(IDxpHelperCommon dxpHelperCommon, PartRequestMode mode)
        {
            this.dxpHelperCommon = dxpHelperCommon;
            this.treeName = Consts.PartRequestWorkflowRcsTreeName(mode);
        }

        private bool IsWorkspaceConnected()
        {
            // A missing server manager or vault counts as not connected.
            return EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault() != null;
        }
    }

}
