using System;
using System.Collections.Generic;
using Rt_EDMS;
using VaultExplorer.Common.Interfaces.UI;

namespace VaultExplorer.Common.EventArguments
{
    /// <summary>The folder tree's selection with the request context and folders result it came from.</summary>
    public class TreeEventArgs : EventArgs
    {
        public List<ITreeNode> Selection { get; set; }

        public IEDM_AsyncContext Context { get; set; }

        public IULB_FoldersResult FoldersResult { get; set; }

        /// <summary>The tree that raised the event.</summary>
        public ITreePresenter TreeRestored { get; set; }
    }

    /// <summary>Folders moved under a new parent folder.</summary>
    public class MoveFoldersEventArgs : EventArgs
    {
        public IList<string> FoldersGuids { get; set; }

        public string ParentFolderGuid { get; set; }
    }

    /// <summary>A vault chosen in the vaults' drop-down, with what the selection carries on.</summary>
    public class VaultItemSelectedEventArgs : EventArgs
    {
        public IEDMS_Vault Vault { get; set; }

        public string ID { get; set; }

        public object Argument { get; set; }
    }

    /// <summary>An action the main view asks of the current plug-in tab.</summary>
    public class ViewActionArg : EventArgs
    {
        public Enums.ViewAction Action { get; set; }
    }

    /// <summary>A history entry chosen: its vault and navigation command.</summary>
    public class HistorySelectionEventArgs : EventArgs
    {
        public string VaultId { get; set; }

        public string DxpCommand { get; set; }
    }

    /// <summary>A context menu entry clicked: its command's name, argument and entry name.</summary>
    public class ContextMenuEventArg : EventArgs
    {
        public string CommandName { get; set; }

        public object Argument { get; set; }

        public string Name { get; set; }
    }

    /// <summary>What an aggregator plug-in's run gave: the explorer it ran for (the presenter's name) and its result.</summary>
    public class ResultsEventArgs : EventArgs
    {
        public string Id { get; set; }

        public object Result { get; set; }
    }
}
