using RT_CommonInterfaces;
using Rt_EDesignData;
using Rt_EDMS;

namespace CSharpPlugin
{
    /// <summary>
    /// The items popup interface as the host declares it (the other half of the module, which
    /// implements another version's form of it with untyped arguments): each member the module
    /// has is handed its arguments; the host's list, history and statistics members go to the
    /// design data server's own popup, which the module's members leave to it too.
    /// </summary>
    public partial class PluginServerModule
    {
        /// <summary>A command procedure in the form the module writes them (its parameters by reference).</summary>
        private delegate void RefCommandProc(IServerDocumentView argView, ref string argParameters);

        /// <summary>The command procedure the launcher takes (parameters in a StringBuilder) over one written by reference.</summary>
        private static DXP.CommandProc RefProc(RefCommandProc proc) => (view, parameters) =>
        {
            var parametersText = parameters?.ToString() ?? string.Empty;
            proc(view, ref parametersText);
        };

        private static IEDesignData_VaultAspectItemsPopup DesignDataPopup =>
            DXP.GlobalVars.Client?.GetServerModuleByName("EDesignData") as IEDesignData_VaultAspectItemsPopup;

        bool IEDesignData_VaultAspectItemsPopup.CanEditItemRevision(IEDMS_Vault argVault, IULB_Folder argFolder, IULB_ItemRevision argRevision) =>
            CanEditItemRevision(argVault, argFolder, argRevision);

        void IEDesignData_VaultAspectItemsPopup.EditItemRevision(IEDMS_Vault argVault, IULB_Folder argFolder, IULB_Item argItem, IULB_ItemRevision argRevision) =>
            EditItemRevision(argVault, argFolder, argItem, argRevision);

        void IEDesignData_VaultAspectItemsPopup.BatchEditItemRevision(IEDMS_Vault argVault, IULB_Folder argFolder, rt_basic.IInterfaceList argItems, rt_basic.IInterfaceList argRevisions) =>
            BatchEditItemRevision(argVault, argFolder, argItems, argRevisions);

        bool IEDesignData_VaultAspectItemsPopup.CanCloneItemRevision(IEDMS_Vault argVault, IULB_Folder argFolder, IULB_ItemRevision argRevision) =>
            CanCloneItemRevision(argVault, argFolder, argRevision);

        void IEDesignData_VaultAspectItemsPopup.CloneItemRevision(IEDMS_Vault argVault, IULB_Folder argFolder, IULB_Item argItem, IULB_ItemRevision argRevision) =>
            CloneItemRevision(argVault, argFolder, argItem, argRevision);

        bool IEDesignData_VaultAspectItemsPopup.ChangeRevisionsState(IEDMS_Vault argVault, rt_basic.IInterfaceList argRevisions) =>
            DesignDataPopup?.ChangeRevisionsState(argVault, argRevisions) ?? false;

        void IEDesignData_VaultAspectItemsPopup.SendStatisticUseItemRevisionsAsync(IEDMS_Vault argVault, IStrings argRevisionGUIDs, string argUsage) =>
            DesignDataPopup?.SendStatisticUseItemRevisionsAsync(argVault, argRevisionGUIDs, argUsage);

        void IEDesignData_VaultAspectItemsPopup.PlaceItemRevision(IEDMS_Vault argVault, IULB_ItemRevision argRevision) =>
            PlaceItemRevision(argVault, argRevision);

        void IEDesignData_VaultAspectItemsPopup.AddMenuItem(IEDesignData_PopupMenuItem argMenuItem) => AddMenuItem(argMenuItem);

        void IEDesignData_VaultAspectItemsPopup.ShowItemsPopup(IEDMS_Vault argVault, IULB_Folder argFolder, rt_basic.IInterfaceList argItems,
            rt_basic.IInterfaceList argRevisions, IEDMS_GridDataProvider argDataProvider, int argX, int argY) =>
            DesignDataPopup?.ShowItemsPopup(argVault, argFolder, argItems, argRevisions, argDataProvider, argX, argY);

        void IEDesignData_VaultAspectItemsPopup.CreateAndEditItem(IEDMS_Vault argVault, IULB_Folder argFolder, string argContentTypeGUID, object argOwner) =>
            CreateAndEditItem(argVault, argFolder, argContentTypeGUID, argOwner);

        void IEDesignData_VaultAspectItemsPopup.OpenItemHistory(IEDMS_Vault argVault, string argItemGUID) =>
            DesignDataPopup?.OpenItemHistory(argVault, argItemGUID);
    }
}
