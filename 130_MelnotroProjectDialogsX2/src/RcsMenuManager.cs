/*
 * Turns a tree node's info string into context-menu items and routes those items to host commands.
 * The info string holds items separated by '|', and each item holds key=value pairs separated by
 * ';'. GetRcsMenuItemsByTreeId parses it into MenuItem objects. The state and send methods then
 * rebuild a command name from the item's Command key and a parameter string from the item's raw
 * text plus any extra parameters, and pass both to the host's IProcessLauncher.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.ProjectDialogs.X2
{
    class RcsMenuManager : IRcsMenuManager
    {
        /// <summary>
        /// Returned when an item has no usable command: every flag is false and the header and
        /// image are empty.
        /// </summary>
        private static readonly CommandState EmptyCommandState = new() 
                                                                 {
                                                                     Header = string.Empty,
                                                                     ImageFile = string.Empty,
                                                                     IsChecked = false,
                                                                     IsEnabled = false,
                                                                     IsVisible = false,
                                                                 };

        private IProcessLauncher ProcessLauncher =>
            GlobalVars.Client as IProcessLauncher ?? throw new Exception("IProcessLauncher is not available");

        /// <summary>
        /// For example, "Type=Link;Caption=Open;Command=C|Type=Separator" yields a single item
        /// headed Open. Items with no Type key, a non-Link type or no Caption produce nothing.
        /// </summary>
        public List<MenuItem> GetRcsMenuItemsByTreeId(string treeId)
        {
            List<MenuItem> menuItems = new List<MenuItem>();
            string nodeInfo = GlobalVars.GUIManager.GetNodeInfoByID(treeId);
            if (string.IsNullOrWhiteSpace(nodeInfo))
                return menuItems;
            string[] stringParams = nodeInfo.Split('|');
            foreach (var paramStr in stringParams)
            {
                if (string.IsNullOrWhiteSpace(paramStr))
                    continue;
                var parsedParams = paramStr.Split(';');
                var paramsDict = new Dictionary<string, string>();
                foreach (var param in parsedParams)
                {
                    if (string.IsNullOrWhiteSpace(param))
                        continue;
                    var keyValuePair = param.Split('=');
                    // A pair that does not split into exactly two parts is dropped, so a value
                    // containing '=' is lost from the dictionary.
                    if (keyValuePair.Length != 2)
                        continue;
                    // Add throws ArgumentException if one item repeats a key.
                    paramsDict.Add(keyValuePair[0], keyValuePair[1]);
                }

                if (paramsDict.TryGetValue(ParamName.Type, out var itemType))
                {
                    if (itemType != ParamType.Link)
                        continue;
                    if (paramsDict.TryGetValue(ParamName.Caption, out var item))
                    {
                        MenuItem menuItem = new MenuItem
                                            {
                                                Header = item,
                                                ParametersAsString = paramStr,
                                                ParsedParameters = paramsDict,
                                            };
                        menuItems.Add(menuItem);
                    }
                }
            }

            return menuItems;
        }

        public CommandState RcsMenuItemProcessGetState(MenuItem menuItem, string additionalParams)
        {
            bool enabled = false;
            bool isChecked = false;
            bool visible = false;
            StringBuilder header = new StringBuilder();
            StringBuilder img = new StringBuilder();
            
            if (!TryGetRcsMenuItemCommandAndParams(menuItem, additionalParams, out var commandNameBuilder, out var parametersBuilder))
            {
                return EmptyCommandState;
            }

            // The host fills the ref flags and the header and image builders. Parameters are still
            // ';'-separated here, unlike in SendRcsMenuItemCommand.
            ProcessLauncher.GetCommandState(
                commandNameBuilder,
                parametersBuilder,
                null,
                ref enabled,
                ref isChecked,
                ref visible,
                header,
                img);

            CommandState commandState = new CommandState
                                        {
                                            Header = header.ToString(),
                                            ImageFile = img.ToString(),
                                            IsChecked = isChecked,
                                            IsEnabled = enabled,
                                            IsVisible = visible,
                                        };

            return commandState;
        }

        public void SendRcsMenuItemCommand(MenuItem menuItem, string additionalParams)
        {
            if (!TryGetRcsMenuItemCommandAndParams(menuItem, additionalParams, out var commandNameBuilder, out var parametersBuilder))
            {
                return;
            }

            // Every ';' becomes '|' before sending, including separators inside additionalParams.
            // The swap keeps the length passed below unchanged.
            parametersBuilder.Replace(';', '|');
            
            ProcessLauncher.SendMessage(commandNameBuilder, parametersBuilder, parametersBuilder.Length, null);
        }

        public void SendCommand(string process, string parameter)
        {
            var processStringBuilder = new StringBuilder(process);
            var parameterStringBuilder = new StringBuilder(parameter);
            // Unlike the other sends, this one passes 0 as the parameter length.
            ProcessLauncher.SendMessage(processStringBuilder, parameterStringBuilder, 0, null);
        }

        /// <summary>
        /// Returns false when the Command key is missing or empty. Extra parameters are joined with
        /// ';' only when the item text is non-empty. For example, "Command=C;Type=Link" plus
        /// "Path=x" gives "Command=C;Type=Link;Path=x".
        /// </summary>
        private bool TryGetRcsMenuItemCommandAndParams(MenuItem menuItem, string additionalParams, out StringBuilder commandNameBuilder, out StringBuilder parametersBuilder)
        {
            commandNameBuilder = new StringBuilder();
            parametersBuilder = new StringBuilder();

            if (!menuItem.ParsedParameters.TryGetValue(ParamName.Command, out string commandName) || string.IsNullOrEmpty(commandName))
            {
                return false;
            }

            commandNameBuilder.Append(commandName);
            parametersBuilder.Append(menuItem.ParametersAsString);
            if (!string.IsNullOrEmpty(additionalParams))
            {
                if (parametersBuilder.Length > 0)
                {
                    parametersBuilder.Append(";");
                }
                parametersBuilder.Append(additionalParams);
            }

            return true;
        }

        /// <summary>
        /// Node-info keys. Only Command, Type and Caption are read in this class.
        /// </summary>
        private static class ParamName
        {
            public const string Command = "Command";
            public const string Type = "Type";
            public const string Caption = "Caption";
            public const string Hint = "Hint";
            public const string ImageFile = "ImageFile";
        }

        /// <summary>
        /// Item types. Only Link produces a menu item.
        /// </summary>
        private static class ParamType
        {
            public const string Separator = "Separator";
            public const string Tree = "Tree";
            public const string Link = "Link";
        }
    }
}
