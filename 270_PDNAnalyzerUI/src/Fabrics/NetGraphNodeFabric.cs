/*
 * Builds node data for a network graph in one call; the connection state is stored as its integer
 * value, and omitted arguments stay null or Neutral.
 */
using Microsoft.Msagl.WpfGraphControl.ViewModels;
using System;

namespace PDNAnalyzer.UI.Fabrics;
internal class NetGraphNodeFabric
{
    public static NetNodeData CreateNodeData(string name, string link = null, string inputV = null, NetInputConnectionState state = NetInputConnectionState.Neutral, Action action = null)
    {
        return new NetNodeData()
        {
            Name = name,
            InputV = inputV,
            Link = link,
            InputState = (int)state,
            Action = action,
        };
    }
}
