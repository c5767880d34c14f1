/*
 * Builds the context-menu entries for a found part from a multi-binding. It takes the first
 * PartRequestCommandsViewModel among the bound values and, if present, the first
 * FoundPartViewModel. When GroupRequestCommand is set, it adds the add-request and update-request
 * entries, nesting each group's commands under its parent command when the group has more than one
 * member. It then appends one of two things: the part's additional commands grouped by title when
 * the part's commands are visible, or otherwise a single command after a separator. CreateMenuItem
 * turns each command into a MenuItem, tags it with its title and looks up its icon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;

using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.Search.Common.View.PartRequest.ViewModels.CommonTemplates;
using Melnotro.Edp.Search.Common.View.PartRequest.ViewModels.States;
using Melnotro.Edp.Search.Common.Interfaces.PartRequest;


namespace Melnotro.Edp.PartSearch.Views.PartSearch.Converters
{
    public class PartRequestMenuItemCommandConverter : IMultiValueConverter
    {
        public bool GroupRequestCommand { get; set; }
        public IValueConverter MenuItemNameToIconConverter { get; set; }

        /// <summary>
        /// Reverse conversion yields a one-slot UnsetValue array instead of throwing.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new[] { DependencyProperty.UnsetValue };
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Without a commands view model among the values, the binding gets UnsetValue and no
            // entries are built.
            if (!values.Any(x => (x is PartRequestCommandsViewModel)))
                return DependencyProperty.UnsetValue;

            var commands = values.OfType<PartRequestCommandsViewModel>().FirstOrDefault();
            if (commands == null)
                return DependencyProperty.UnsetValue;

            // May be null when no part is bound; in that case the else branch below runs.
            var selectedItem = values.OfType<ViewModels.FoundPartsGrid.FoundPartViewModel>().FirstOrDefault();

            List<Control> result = new List<Control>();

            if (GroupRequestCommand)
            {
                var addRequestCommand = commands.AddRequestCommand;
                if (addRequestCommand != null)
                {

                    // A group of two or more becomes child items under the add command itself.
                    // With zero or one member, only the add command is shown, as a flat item. The
                    // update block below follows the same rule.
                    var group = commands.AddRequestCommandsGroup.ToList();
                    if (group.Count > 1)
                    {
                        MenuItem parentCommand = CreateMenuItem(addRequestCommand);
                        foreach (var cmd in group)
                            parentCommand.Items.Add(CreateMenuItem(cmd));

                        result.Add(parentCommand);
                    }
                    else
                        result.Add(CreateMenuItem(addRequestCommand));
                }

                var updateRequestCommand = commands.UpdateRequestCommand;
                if (updateRequestCommand != null)
                {
                    var group = commands.UpdateRequestCommandsGroup.ToList();
                    if (group.Count > 1)
                    {
                        MenuItem parentCommand = CreateMenuItem(updateRequestCommand);
                        foreach (var cmd in group)
                            parentCommand.Items.Add(CreateMenuItem(cmd));

                        result.Add(parentCommand);
                    }
                    else
                        result.Add(CreateMenuItem(updateRequestCommand));

                }

            }

            // A separator is inserted only when request entries already precede the additional
            // commands.
            if (selectedItem?.AreCommandsVisible == true)
            {
                if (result.Any())
                    result.Add(new Separator());

                // Commands in the PartRequest group are excluded here. The remaining commands are
                // grouped by Title, so titles Open, Open and Copy give two groups.
                var commandsGroups = commands.AdditionalCommands.Where(x => x.CommandGroup != "PartRequest").GroupBy(x => x.Title).ToArray();

                foreach (var cmdGroup in commandsGroups)
                {
                    // Skips a group whose title equals the Tag of an entry already in the list;
                    // CreateMenuItem stores the title in Tag. A Separator's Tag is null, which the
                    // cast to string accepts.
                    if (!result.Any(x => (string)x.Tag == cmdGroup.Key))
                    {
                        // Nesting depends on how many groups exist, not on the size of this group.
                        // With two or more groups, each becomes a parent named after its first
                        // command, with every member added as a child. With a single group, only
                        // its first command is added.
                        if (commandsGroups.Length > 1)
                        {
                            MenuItem parentCommand = CreateMenuItem(cmdGroup.First());
                            foreach (var cmd in cmdGroup)
                                parentCommand.Items.Add(CreateMenuItem(cmd));

                            result.Add(parentCommand);
                        }
                        else
                            result.Add(CreateMenuItem(cmdGroup.First()));
                    }
                }
            }
            else
            {
                // Picks only the first additional command outside both the PartRequest and Place
                // groups. A separator is placed before it even when the list is otherwise empty.
                var refreshCmd = commands.AdditionalCommands.FirstOrDefault(x => x.CommandGroup != "PartRequest" && x.CommandGroup != "Place");
                if (refreshCmd != null)
                {
                    result.Add(new Separator());
                    result.Add(CreateMenuItem(refreshCmd));
                }
            }

            // The result is an array of Control that mixes MenuItem and Separator entries.
            return result.ToArray();
        }

        MenuItem CreateMenuItem(IPartRequestCommand cmd)
        {

            MenuItem result = new MenuItem();

            result.Header = cmd.Title;
            result.Tag = cmd.Title;
            result.Command = cmd.Command;
            // Every entry receives the context-menu action source as its command parameter.
            result.CommandParameter = PartSearchAnalytics.ActionSource.ContextMenu;
            result.ToolTip = cmd.ToolTip;
            // Lets the tooltip appear even when the item is disabled.
            result.SetValue(ToolTipService.ShowOnDisabledProperty, true);
            // An entry without a command stays in the menu but is disabled.
            if (cmd.Command == null)
            {
                result.IsEnabled = false;
            }

            // The icon is looked up by title. A missing converter, a null result or
            // Binding.DoNothing leaves the item without an icon.
            var icon = MenuItemNameToIconConverter?.Convert(cmd.Title, typeof(string), null, CultureInfo.InvariantCulture);

            if (icon != null && icon != Binding.DoNothing)
            {
                result.Icon = icon;
            }


            return result;
        }
    }
}
