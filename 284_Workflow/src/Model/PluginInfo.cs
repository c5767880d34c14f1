/*
 * Describes the plugin to a caller; by default Type is "PluginInfo", CurrentTheme is empty,
 * ApiVersion is "v1.1", and AvailableCommands is an empty, mutable list.
 */
namespace Workflow.Model;

using System;
using System.Collections.Generic;
using Workflow.Util.Rpc;

public class PluginInfo
{

    public string Type { get; set; } = "PluginInfo";

    public string CurrentTheme { get; set; } = string.Empty;

    public string ApiVersion { get; set; } = "v1.1";

    public IList<string> AvailableCommands { get; set; } = new List<string>();
}
