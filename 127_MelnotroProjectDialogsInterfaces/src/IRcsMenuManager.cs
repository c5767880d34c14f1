/*
 * Gets menu items for a tree id, asks an item's CommandState, and sends item commands or raw
 * process commands with extra parameter strings.
 */
using System.Collections.Generic;
using Melnotro.ProjectDialogs.Interfaces.Dto;

namespace Melnotro.ProjectDialogs.Interfaces;

public interface IRcsMenuManager
{
    List<MenuItem> GetRcsMenuItemsByTreeId(string treeId);
    CommandState RcsMenuItemProcessGetState(MenuItem menuItem, string additionalParams);
    void SendRcsMenuItemCommand(MenuItem menuItem, string additionalParams);
    void SendCommand(string process, string parameter);
}
