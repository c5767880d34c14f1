/*
 * Reads the visible actions of a named command tree from the host's GUI manager and caches them by
 * tree name. Each tree is read once, until ResetCache empties the cache. When there is no client,
 * no list, or the host call throws, the reader yields nothing, and that empty result is cached
 * like any other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.X2;
using RT_ClientServerInterface;

namespace Melnotro.Edp.ComponentSearch.Plugin
{
    /// <summary>
    /// The host's visible actions of a command tree (the part request workflow's), read once a
    /// tree until the cache is reset.
    /// </summary>
    internal sealed class DxpHelper : IDxpHelperCommon
    {
        private readonly Dictionary<string, IDxpCommand[]> actionsCache = new Dictionary<string, IDxpCommand[]>();

        public IEnumerable<IDxpCommand> EnumCommandsByTreeName(string treeName)
        {
            if (!actionsCache.TryGetValue(treeName, out var actions))
            {
                // ToArray runs the lazy reader at once, so the host is queried only here and the
                // stored array is reused on later calls.
                actions = ReadActions(treeName).ToArray();
                actionsCache[treeName] = actions;
            }

            return actions;
        }

        public void ResetCache() => actionsCache.Clear();

        private static IEnumerable<IDxpCommand> ReadActions(string treeName)
        {
            rt_basic.IInterfaceList actions;
            // The host call has its own try block because an iterator cannot yield inside a try
            // that has a catch; any failure is treated as having no list.
            try
            {
                actions = DXP.GlobalVars.Client?.GetGUIManager().GetActionListFromTree(treeName);
            }
            catch (Exception)
            {
                actions = null;
            }

            if (actions == null)
            {
                yield break;
            }

            var adapter = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(actions);
            for (int i = 0; i < adapter.GetCount(); i++)
            {
                // Entries that are not external action items, or that are hidden, are skipped.
                if (adapter.Get(i) is IExternalActionItem item && item.GetVisible())
                {
                    yield return new DxpCommand(item);
                }
            }
        }
    }
}
