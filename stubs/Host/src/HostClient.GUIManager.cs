// Stands in for the native host program's GUI manager (RT_ClientServerInterface.IGUIManager, the
// client's GetGUIManager): no window sits at the host stand-in, so a panel a plug-in shows or
// activates in the current form is printed (`Host: panel <name> visible|hidden|active`); a panel shown
// stays visible until hidden.
using System;
using System.Collections.Generic;
using RT_ClientServerInterface;

namespace Host
{
    public partial class HostClient
    {
        private IGUIManager guiManager;
        private readonly HashSet<String> visiblePanels = new HashSet<String>(StringComparer.OrdinalIgnoreCase);

        IGUIManager IClient.GetGUIManager() => guiManager ??= HostObject.Of<IGUIManager>(new Dictionary<String, Func<Object[], Object>>
        {
            ["SetPanelVisibleInCurrentForm"] = a =>
            {
                if ((Boolean)a[1])
                    visiblePanels.Add((String)a[0]);
                else
                    visiblePanels.Remove((String)a[0]);
                output.WriteLine($"Host: panel {a[0]} {((Boolean)a[1] ? "visible" : "hidden")}");
                return null;
            },
            ["GetPanelIsVisibleInAnyForm"] = a => visiblePanels.Contains((String)a[0]),
            ["SetPanelActiveInCurrentForm"] = a =>
            {
                output.WriteLine($"Host: panel {a[0]} active");
                return null;
            },
            // No status bar: a state the plug-in shows there (busy, ready) is not kept.
            ["StatusBar_SetState"] = a => null,
        });
    }
}
