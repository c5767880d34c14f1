namespace Melnotro.WorkspaceManager.DataModel
{
    internal static partial class HarnessNetExpander
    {
        /// <summary>Whether one of the net's items has the electrical type (the harness items' direction follows it).</summary>
        private static bool NetHasElectricalType(Net aNet, RT_Workspace.TPinElectrical aElectrical)
        {
            for (int i = 0, count = aNet.NetItems.Count; i < count; i++)
            {
                if (aNet.NetItems[i] is NetItem lNetItem && lNetItem.Electric == aElectrical)
                    return true;
            }
            return false;
        }
    }
}
