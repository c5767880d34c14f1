using System;
using Rt_EDMS;
using VaultExplorer.Common.EventArguments;

namespace VaultExplorer.Common.Interfaces.DynamicButtons
{
    /// <summary>The state a header button's visibility is decided on: the vault, the folder, whether the explorer is modal.</summary>
    public interface IStateDescriptor
    {
        IEDMS_Vault Vault { get; set; }

        IULB_Folder Folder { get; set; }

        bool IsModal { get; set; }
    }

    /// <summary>The folder details header's buttons: buttons added, each shown or hidden for a state.</summary>
    public interface IComponentHeader
    {
        void AddButton(IButtonDescriptor button);

        void UpdateButtons(IStateDescriptor state);
    }

    /// <summary>The folder details header's settings: the view (aspect) the user chose.</summary>
    public interface IFolderDetailsSettings
    {
        event EventHandler<FolderSettingsEventArgs> OnViewChanged;
    }
}
