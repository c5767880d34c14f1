using System;
using System.Drawing;
using Rt_EDMS;
using System.Collections.Generic;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Interfaces.DynamicButtons;

namespace VaultExplorer.Common.Interfaces
{
    /// <summary>
    /// A plug-in's virtual folder in the explorer's tree (exported through MEF): its id, names, image and
    /// place, whether it shows, the vault and state the explorer hands it, and its updates.
    /// </summary>
    public interface IPluginVirtualFolder
    {
        string ID { get; }

        string DisplayNameTreeNode { get; }

        string DisplayNameDetailedView { get; }

        Bitmap ImageTreeNode { get; }

        int DisplayPriority { get; }

        bool DisplayFirst { get; }

        bool IsVisible { get; }

        /// <summary>The buttons the folder adds to the folder details header (none when null).</summary>
        IEnumerable<IButtonDescriptor> HeaderButtons { get; }

        /// <summary>Raised when the folder's content or visibility changed.</summary>
        event EventHandler<VirtualFolderUpdateEventArgs> OnUpdate;

        void Initialize(IEDMS_Vault vault, object arg);

        void SetState(IEDMS_Vault vault, object arg);
    }
}
