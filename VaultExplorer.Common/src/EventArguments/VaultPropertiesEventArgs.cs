using System;

using Rt_EDMS;

using VaultExplorer.Common.Enums;

namespace VaultExplorer.Common.EventArguments
{
    /// <summary>
    /// What the explorer hands the folder properties plug-in: the folder to add or edit, its vault and
    /// the dialog's caption.
    /// </summary>
    public class VaultPropertiesEventArgs : EventArgs
    {
        public IULB_Folder Folder { get; set; }

        public IEDMS_Vault Vault { get; set; }

        public string Caption { get; set; }

        public FolderPropertyMode Mode { get; set; }
    }
}
