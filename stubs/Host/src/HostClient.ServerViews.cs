// Stands in for the native host program's panels: the views a plug-in adds to the client are kept
// by name (the stand-in shows no panel frame) and printed.
using System;
using System.Collections.Generic;
using RT_ClientServerInterface;

namespace Host
{
    public partial class HostClient
    {
        private readonly Dictionary<String, IServerView> serverViews = new Dictionary<String, IServerView>(StringComparer.OrdinalIgnoreCase);

        void IClient.AddServerView(IServerView argServerView)
        {
            serverViews[argServerView.GetViewName()] = argServerView;
            output.WriteLine($"Host: view {argServerView.GetViewName()} added");
        }

        IServerView IClient.GetServerViewFromName(string argName) => serverViews.TryGetValue(argName, out var view) ? view : null;
    }
}
